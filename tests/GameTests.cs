// A short test for each thing the game does, through the scenes of example/ on the stand-ins in stubs/, played as a
// player would; then the rules those rest on. The engine is static, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Dreamteck.Splines;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test shares static state (PlayerPrefs, Constant's fields, the LocalizationManager
/// singleton, the engine's active scene and the recorded SDK calls), so each test begins with Boot
/// or Menu to put that state back before it acts.
/// </summary>
public class GameTests
{
    // A new run of the game: nothing saved, and the settings and text table as at the program's start.
    static void Boot(Constant.QuDaoType qudao = Constant.QuDaoType.OPPO, int scene = 0)
    {
        // Clearing saved prefs means no saved level or language exists, so the menu falls back to
        // level 1 and to Constant.Language, which several tests rely on.
        PlayerPrefs.DeleteAll();
        // The singleton field is private and static, so reflection is used to null it; otherwise
        // the language chosen by an earlier test would carry over.
        typeof(LocalizationManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // These Constant fields are static and some tests change them, so they are set back here
        // before the scene starts.
        Constant.ShowVideo = true;
        Constant.firstguide = false;
        Constant.Language = "zh";
        // The channel must be registered before the start, because the menu shows or hides objects
        // by channel, as TheMenuShowsTheChannelsObjects checks.
        Scenes.Register(qudao);
        Engine.Start(scene);
    }

    static void Menu(Constant.QuDaoType qudao = Constant.QuDaoType.OPPO)
    {
        Boot(qudao);
        // 2.1 seconds takes the run just past the two-second loading screen, so scene "1", the
        // menu, is active when the test begins.
        Engine.Run(2.1f);
    }

    static void Click(string name, string method)
    {
        // SendMessage calls the named method on the object's components as a button press would,
        // and the frame after it lets the results apply; a name that GameObject.Find cannot find
        // makes this throw.
        GameObject.Find(name).SendMessage(method);
        Engine.Frame();
    }

    static GameObject Find(string name) => GameObject.Find(name);
    static string Scene => SceneManager.GetActiveScene().name;
    static string Text(string name) => Find(name).GetComponent<Text>().text;

    static string Printed(Action act)
    {
        TextWriter console = Console.Out;
        // Printed is how the tests read sound and warning lines; the finally block puts the real
        // console back even when act throws.
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { act(); } finally { Console.SetOut(console); }
        return printed.ToString();
    }

    [Fact]
    public void StartingOnAnotherSceneSwitchesToTheLevelLoader()
    {
        // Starting on scene index 2 still ends on the level loader after one frame, and the
        // default index 0 does the same.
        Boot(scene: 2);
        Engine.Frame();
        Assert.Equal("levelloader", Scene);
        Boot();
        Engine.Frame();
        Assert.Equal("levelloader", Scene);
    }

    [Fact]
    public void LoadingShowsForTwoSecondsThenTheMenuLoads()
    {
        Boot();
        GameObject loading = Find("loading text");
        // At 1.9 seconds the loading text and the loader are still up; the next 0.2 seconds
        // crosses the two-second mark.
        Engine.Run(1.9f);
        Assert.True(loading.activeSelf);
        Assert.Equal("levelloader", Scene);
        Engine.Run(0.2f);
        Assert.False(loading.activeSelf);
        Assert.Equal("1", Scene);
        // These are the first four SDK calls recorded while the menu loads, in the order they were
        // made.
        Assert.Equal(new[] { "changeState(1)", "destroyBanner()", "openInsertOP(0)", "openInsertOP(1)" }, AndroidJavaObject.Calls.Take(4));
    }

    [Theory]
    [InlineData(Constant.QuDaoType.OPPO, "zh", true, "bg video moregame close yinsi gonggao kefu 客服QQ：\n100000002")]
    [InlineData(Constant.QuDaoType.VIVO, "en", true, "bg video close yinsi gonggao kefu QQ：\n100000001")]
    [InlineData(Constant.QuDaoType.HUAWEI, "zh", true, "bg video libao")]
    [InlineData(Constant.QuDaoType.HUAWEI_HAIWAI, "zh", true, "close gonggao")]
    [InlineData(Constant.QuDaoType.AAAAMAX, "zh", false, "bg gonggao")]
    public void TheMenuShowsTheChannelsObjects(Constant.QuDaoType qudao, string lang, bool showVideo, string shown)
    {
        Boot(qudao);
        // Language and ShowVideo are set after Boot but before Run, because the menu reads them
        // while it loads.
        PlayerPrefs.SetString("lang", lang);
        Constant.ShowVideo = showVideo;
        Engine.Run(2.1f);
        string[] names = { "bg", "video", "libao", "moregame", "close", "yinsi", "gonggao", "kefu" };
        // The names of the found objects are joined, and then the kefu text is added. In the third
        // row kefu is absent, so the null that is added joins as an empty last item, and Trim
        // removes the trailing space it leaves.
        Assert.Equal(shown, string.Join(" ", names.Where(name => Find(name) != null).Append(Find("kefu text")?.GetComponent<Text>().text)).Trim());
        Assert.Equal(1, Constant.instance.state);
    }

    [Fact]
    public void TheFirstRunTakesConstantsLanguageAndTheButtonSwitchesIt()
    {
        Boot();
        // With no "lang" saved, the first menu takes Constant.Language, so setting "en" here gives
        // the English title and logo.
        Constant.Language = "en";
        Engine.Run(2.1f);
        Assert.Equal("Stack the blocks", Text("title"));
        // The language table must end with a newline.
        Assert.EndsWith("\n", Resources.Load<TextAsset>("lang").text);
        Assert.Equal("logo_en", Find("logo").GetComponent<Image>().sprite.name);
        Click("lang", "onChangeLangClick");
        Assert.Equal("zh", PlayerPrefs.GetString("lang"));
        Assert.Equal("叠方块", Text("title"));
        Assert.Equal("logo_zh", Find("logo").GetComponent<Image>().sprite.name);
    }

    [Theory]
    [InlineData("zh", "en")]
    [InlineData("fr", "zh")]
    public void TheLanguageButtonCyclesAndAnUnknownLanguageBecomesChinese(string saved, string next)
    {
        Menu();
        PlayerPrefs.SetString("lang", saved);
        Click("lang", "onChangeLangClick");
        // The button saves the next language and updates LocalizationManager at once, but the logo
        // sprite is checked only after a further frame.
        Assert.Equal(next, PlayerPrefs.GetString("lang"));
        Assert.Equal(next, LocalizationManager.GetInstance.language);
        Engine.Frame();
        Assert.Equal("logo_" + next, Find("logo").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void AnUnknownKeyGivesNoText()
    {
        Menu();
        // A key missing from the table leaves the Text null after a frame, not the key itself.
        Find("title").GetComponent<LocalizationText>().key = "nothing";
        Engine.Frame();
        Assert.Null(Text("title"));
    }

    [Fact]
    public void StartLoadsTheSavedLevelOrLevelOne()
    {
        Menu();
        GameObject start = Find("start");
        Click("start", "onStartGame");
        // Loading the level destroys the old start object, so Unity's overloaded == reports it
        // null. The second Click finds the new "start", which loads scene "2" once level 2 is
        // saved.
        Assert.True(start == null);
        Assert.Equal("1", Scene);
        PlayerPrefs.SetInt("level", 2);
        Click("start", "onStartGame");
        Assert.Equal("2", Scene);
    }

    [Fact]
    public void AWatchedVideoLoadsTheNextLevel()
    {
        Menu();
        // With no level saved, the reward opens the video and then loads level 2.
        Click("video", "onReward");
        Assert.Contains("openVideo()", AndroidJavaObject.Calls);
        Assert.Equal("2", Scene);
    }

    [Fact]
    public void ChannelButtonsGoToTheSdkOrQuit()
    {
        Menu();
        Click("moregame", "onJumpGameClick");
        Click("yinsi", "onYSClick");
        // TakeLast(2) checks that the two SDK calls came in the order of the clicks.
        Assert.Equal(new[] { "jumpGame()", "clickYS()" }, AndroidJavaObject.Calls.TakeLast(2));
        Click("close", "onExitClick");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void TheTutorialOpensAndCloses()
    {
        Menu();
        // The call log is cleared so the list below holds only the calls made on entering the
        // tutorial.
        AndroidJavaObject.Calls.Clear();
        Click("start", "enterTeach");
        Assert.True(Constant.firstguide);
        Assert.StartsWith("点击屏幕开始游戏", Text("tip1"));
        Assert.Equal(new[] { "changeState(2)", "openInsertOP(4)", "openInsertVO(0)", "changeState(0)" }, AndroidJavaObject.Calls);
        Click("teach", "onDestroyClick");
        Assert.Null(Find("teach"));
        // Closing the tutorial adds two more calls after the first four, and Skip(4) checks just
        // those.
        Assert.Equal(new[] { "openInsertVO(0)", "changeState(0)" }, AndroidJavaObject.Calls.Skip(4));
        Assert.Equal(0, Constant.instance.state);
    }

    [Fact]
    public void TheFirstPressStartsTheRunAndDraggingSteers()
    {
        Menu();
        PlayerPrefs.SetInt("level", 2);
        Click("start", "onStartGame");
        Assert.Equal(2, Constant.instance.state);
        // Starting level 2 sets state 2 and records the same four calls as the menu load.
        Assert.Equal(new[] { "changeState(2)", "destroyBanner()", "openInsertOP(0)", "openInsertOP(1)" }, AndroidJavaObject.Calls.TakeLast(4));
        Engine.Frame();
        SplineFollower follower = Find("player").GetComponent<SplineFollower>();
        Slider bar = Find("progress").GetComponent<Slider>();
        Transform spinner = Find("obstacle").transform;
        float angle = spinner.eulerAngles.y;
        // The player does not move until the first press.
        Assert.False(follower.enabled);
        // A held frame starts both followers and removes the tap hint.
        Engine.Frame(true, 100);
        Assert.True(follower.enabled && Find("camspline").GetComponent<SplineFollower>().enabled);
        Assert.Null(Find("tap hint"));
        Assert.Equal(1.3f, follower.motion.offset.x, 3);
        Engine.Frame(true, 100);
        // A second identical held frame moves the offset from 1.3 to 1.35, a step of 0.05.
        Assert.Equal(1.35f, follower.motion.offset.x, 3);
        Engine.Run(0.96f, true);
        // After about another second held, the progress bar is 9 to 10 short of its maximum, the
        // camera keeps the player's z, and the spinner has turned 45 degrees.
        Assert.InRange(bar.maxValue - bar.value, 9, 10);
        Assert.Equal(Find("player").transform.position.z, Camera.main.transform.position.z);
        Assert.Equal(angle + 45, spinner.eulerAngles.y, 1);
        // The onnn message, followed by one frame, sets the camera's yaw to 5.
        Find("Main Camera").SendMessage("onnn");
        Engine.Frame();
        Assert.Equal(5, Camera.main.transform.eulerAngles.y);
    }

    [Fact]
    public void ABlockStacksUnderThePlayerAndAWallKnocksItOff()
    {
        Menu();
        GameObject block = Find("block"), player = Find("player");
        // The first held second picks up the block. It is parented to the player at local y 0.75,
        // the char is raised to 3.5 and the blop sound plays.
        string printed = Printed(() => Engine.Run(1, true));
        Assert.Equal(player.transform, block.transform.parent);
        Assert.Equal(0.75f, block.transform.localPosition.y);
        Assert.Equal(player.transform, Find("cube").transform.parent);
        Assert.Equal(3.5f, Find("char").transform.localPosition.y);
        Assert.Contains("sound blop plays", printed);
        // The second second brings the wall, which knocks the block off and is left untagged.
        Engine.Run(1, true);
        Assert.True(block == null);
        Assert.Equal("Untagged", Find("wall").tag);
        // The third second reaches the goal, which is removed while the pop effect appears and its
        // sound plays.
        printed = Printed(() => Engine.Run(1, true));
        Assert.Null(Find("goal"));
        Assert.NotNull(Find("pop"));
        Assert.Contains("sound pop plays", printed);
    }

    [Theory]
    [InlineData("goalfloor")]
    [InlineData("deadfloor")]
    public void TheGoalFloorAndADeadFloorRemoveABlock(string tag)
    {
        Menu();
        GameObject block = Find("block"), wall = Find("wall");
        wall.tag = tag;
        string printed = Printed(() => Engine.Run(2, true));
        Assert.True(block == null);
        Assert.Equal(tag, wall.tag);
        // Splitting on the sound line and subtracting one counts how often it played: twice here,
        // and the wall keeps its tag.
        Assert.Equal(2, printed.Split("sound blop plays").Length - 1);
    }

    [Theory]
    [InlineData("midblock")]
    [InlineData("floor")]
    [InlineData("deadfloor")]
    public void TouchingAWallWithoutABlockLoses(string tag)
    {
        Menu();
        Find("wall").tag = tag;
        // Each of these tags on the wall, touched with no block, ends the level as a loss: the
        // followers stop, the state becomes 3 and the last call is the same ad call a win makes.
        Engine.Run(3, true, 5);
        Assert.NotNull(Find("loss panel"));
        Assert.Equal("died", Find("char").GetComponent<Animator>().last);
        Assert.False(Find("player").GetComponent<SplineFollower>().enabled);
        Assert.False(Find("camspline").GetComponent<SplineFollower>().enabled);
        Assert.Equal(3, Constant.instance.state);
        Assert.Equal("openInsertOP(5)", AndroidJavaObject.Calls.Last());
    }

    [Fact]
    public void TheGoalFloorWinsTheLevel()
    {
        Menu();
        Engine.Run(5, true);
        Assert.NotNull(Find("win panel"));
        Assert.Equal("won", Find("char").GetComponent<Animator>().last);
        // A win saves level 2 as the next level.
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.False(Find("camspline").GetComponent<SplineFollower>().enabled);
        Assert.Equal(3, Constant.instance.state);
        Assert.Equal("openInsertOP(5)", AndroidJavaObject.Calls.Last());
    }

    [Fact]
    public void VectoryWinsWithoutStateOrAd()
    {
        Menu();
        // Vectory sent directly shows the win panel and saves the level, but it leaves state 1 and
        // records no new call, which the count comparison shows.
        int calls = AndroidJavaObject.Calls.Count;
        Find("char").SendMessage("Vectory");
        Assert.NotNull(Find("win panel"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(1, Constant.instance.state);
        Assert.Equal(calls, AndroidJavaObject.Calls.Count);
    }

    [Fact]
    public void EachSoundPlaysOnItsOwnSourceWithinItsVariance()
    {
        Menu();
        AudioManager audio = AudioManager.instance;
        // There is one AudioSource per sound, so playing one sound never starts another.
        Assert.Equal(2, audio.GetComponents<AudioSource>().Length);
        AudioSource blop = audio.sounds[0].source, pop = audio.sounds[1].source;
        audio.Play("pop");
        Assert.True(pop.isPlaying && !blop.isPlaying);
        // The volume must lie within 5 percent either side of 0.75 and the pitch within 5 percent
        // of 1.
        Assert.InRange(pop.volume, 0.75f * 0.95f, 0.75f * 1.05f);
        Assert.InRange(pop.pitch, 0.95f, 1.05f);
        audio.Pause("pop");
        Assert.False(pop.isPlaying);
        SoundManager.Instance.blop();
        Assert.True(blop.isPlaying);
    }

    [Fact]
    public void AnUnknownSoundWarnsAndPlaysNothing()
    {
        Menu();
        // An unknown name only prints a warning, and no source starts playing.
        Assert.Contains("Warning: Sound: nothing not found!", Printed(() => AudioManager.instance.Play("nothing")));
        Assert.DoesNotContain(AudioManager.instance.sounds, s => s.source.isPlaying);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ThePopEffectPlaysThenIsDeactivatedOrDestroyed(bool onlyDeactivate)
    {
        Menu();
        GameObject pop = Find("player").GetComponent<movement>().pop;
        pop.GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
        ParticleSystem system = pop.GetComponent<ParticleSystem>();
        pop.SetActive(true);
        // Activation alone does not start emission; it begins after one frame.
        Assert.False(system.enableEmission);
        Engine.Frame();
        Assert.True(system.enableEmission && system.IsAlive(true));
        Engine.Run(0.6f);
        Assert.True(pop.activeSelf);
        Engine.Run(1);
        // By 1.6 seconds the effect has ended. It is deactivated when OnlyDeactivate is set and
        // destroyed otherwise.
        Assert.True(onlyDeactivate ? pop != null && !pop.activeSelf : pop == null);
    }

    [Fact]
    public void EffectScriptsRotateDestroyAndDrift()
    {
        Boot();
        CFX_AutoRotate rotor = new GameObject("rotor").AddComponent<CFX_AutoRotate>();
        rotor.rotation = new Vector3(0, 90, 0);
        GameObject parent = new GameObject("parent"), child = new GameObject("child");
        parent.AddComponent<CFX_AutodestructWhenNoChildren>();
        child.transform.parent = parent.transform;
        CFX_Demo_RandomDir dir = new GameObject("dir").AddComponent<CFX_Demo_RandomDir>();
        dir.min = new Vector3(10, 20, 30);
        dir.max = new Vector3(11, 21, 31);
        CFX_Demo_RandomDirectionTranslate drift = new GameObject("drift").AddComponent<CFX_Demo_RandomDirectionTranslate>();
        drift.gravity = true;
        CFX_Demo_RotateCamera cam = new GameObject("cam").AddComponent<CFX_Demo_RotateCamera>();
        cam.rotationCenter = parent.transform;
        cam.transform.position = new Vector3(0, 0, 10);
        Engine.Run(1);
        // One second at 90 degrees per second gives a yaw of 90.
        Assert.Equal(90, rotor.transform.eulerAngles.y, 1);
        Assert.InRange(dir.transform.eulerAngles.x, 10, 11);
        Assert.InRange(dir.transform.eulerAngles.z, 30, 31);
        Vector3 drifted = drift.transform.position;
        // With gravity on, one second of drift falls 9.81 while x stays 0 and z moves forward by
        // at most 30.
        Assert.Equal(-9.81f, drifted.y, 1);
        Assert.True(drifted.x == 0 && drifted.z > 0 && drifted.z <= 30);
        // Orbiting the parent at the origin from (0, 0, 10), a 30-degree turn gives x = 10·sin30 =
        // 5 and z = 10·cos30 ≈ 8.66.
        Assert.Equal(5, cam.transform.position.x, 1);
        Assert.Equal(8.66f, cam.transform.position.z, 1);
        // rotating is static, so it is switched off to hold the yaw at 30 for the next 0.1
        // seconds, then switched back on for later tests.
        CFX_Demo_RotateCamera.rotating = false;
        GameObject.Destroy(child);
        Engine.Run(0.1f);
        CFX_Demo_RotateCamera.rotating = true;
        Assert.Equal(30, cam.transform.eulerAngles.y, 1);
        // With its only child destroyed, the parent destroys itself.
        Assert.True(parent == null);
    }

    [Fact]
    public void SampleTargetsShowTheFrameRateAndReplayStatesFromTheStart()
    {
        Boot();
        SampleTargetsController sample = new GameObject("sample").AddComponent<SampleTargetsController>();
        sample.framerate = new GameObject("fps").AddComponent<Text>();
        sample.leftAnim = new GameObject("left").AddComponent<Animator>();
        sample.rightAnim = new GameObject("right").AddComponent<Animator>();
        Engine.Frame();
        // After one frame the frame rate reads 50.
        Assert.Equal("FPS: 50", sample.framerate.text);
        sample.PlayLeftAnimation("Wave");
        sample.PlayRightAnimation("Jump");
        // Each button plays its state from time 0 on its own animator.
        Assert.Equal("Wave at 0", sample.leftAnim.last);
        Assert.Equal("Jump at 0", sample.rightAnim.last);
    }
}
