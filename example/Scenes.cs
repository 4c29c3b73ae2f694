// The scenes of the game's build, made in code since Unity's scene files are not here: the objects each scene holds,
// named and wired as the scripts look them up. Art is a blank placeholder: an Image with no sprite, or an empty Sprite.
using Dreamteck.Splines;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register(Constant.QuDaoType qudao)
    {
        Engine.Scenes.Clear();
        Engine.Scenes.Add(("levelloader", () => LevelLoader(qudao)));
        Engine.Scenes.Add(("1", () => Level(true)));
        Engine.Scenes.Add(("2", () => Level(false)));
    }

    static void LevelLoader(Constant.QuDaoType qudao)
    {
        Make("Constant").AddComponent<Constant>().qudao = qudao;
        GameObject audio = Make("AudioManager");
        audio.AddComponent<AudioManager>().sounds = new[] { Sound("blop"), Sound("pop") };
        audio.AddComponent<SoundManager>();
        Make("RewardNode").AddComponent<RewardNode>();
        GameObject loading = Label("loading text", "Loading...");
        loading.AddComponent<Loadinging>().loadingText = loading;
        Make("loader").AddComponent<MyLoading>();
    }

    // Level 1 shares its scene with the menu; level 2 starts the game in place of the menu.
    static void Level(bool menu)
    {
        if (menu) Menu();
        else Make("game").AddComponent<MyStartGame>();
        GameObject player = Make("player");
        movement move = player.AddComponent<movement>();
        Follower(player);
        Box(player, 1, 1, 1).isTrigger = true;
        GameObject body = Make("char", 0, 0.5f, 0, player);
        body.AddComponent<jumping>();
        body.AddComponent<Animator>();
        Box(body, 1, 1, 1);
        Follower(Make("camspline", 0, 5, -8));
        GameObject cam = Make("Main Camera", 0, 5, -8, tag: "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<camera>().player = player.transform;
        GameObject block = Make("block", 0, 0, 10, tag: "block");
        block.AddComponent<stopblock>().a = block;
        Box(block, 1, 1, 1);
        Make("cube", parent: block);
        // Low enough that a char lifted by one block passes over it, wide enough that steering does not.
        Box(Make("wall", 0, 0.5f, 20, tag: "midblock"), 4, 1, 1);
        Box(Make("goal", 0, 0.5f, 30, tag: "goal"), 1, 1, 1);
        Box(Make("goal floor", 0, 2, 40, tag: "goalfloor"), 6, 10, 2);
        Panel("win panel");
        Panel("loss panel");
        GameObject pop = Make("pop");
        pop.AddComponent<ParticleSystem>();
        pop.AddComponent<CFX_ShurikenThreadFix>();
        pop.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        move.pop = pop;
        GameObject progress = Make("progress");
        progress.AddComponent<Slider>();
        progress.AddComponent<slid>();
        Label("tap hint", "Tap to start").AddComponent<disable>();
        Make("obstacle", 3, 0, 25).AddComponent<spiner>();
    }

    // The title comes first, so that the language is saved before the channel objects read it.
    static void Menu()
    {
        Label("title", "").AddComponent<LocalizationText>().key = "title";
        LocalizationImage logo = Picture("logo").AddComponent<LocalizationImage>();
        logo.zh = new Sprite { name = "logo_zh" };
        logo.en = new Sprite { name = "logo_en" };
        Make("menu").AddComponent<MyMenu>();
        foreach (string name in new[] { "bg", "video", "libao", "moregame", "close", "yinsi", "gonggao", "kefu" })
        {
            GameObject show = Picture(name);
            show.AddComponent<MyShow>().curqudao = name;
            if (name is "video" or "moregame" or "close" or "yinsi") show.AddComponent<MyButtonClick>();
            if (name == "kefu") Label("kefu text", "QQ", show);
        }
        GameObject teach = Picture("teach");
        teach.AddComponent<myguide>().tip1 = Label("tip1", "", teach);
        teach.SetActive(false);
        Picture("start").AddComponent<MyButtonClick>().TeachPanel = teach;
        Picture("lang").AddComponent<ButtonClick>();
    }

    // Each panel's replay button goes to the saved level (onStartGame), and skip skips it by video (onReward).
    static void Panel(string name)
    {
        GameObject panel = Picture(name);
        Picture("replay", panel).AddComponent<MyButtonClick>();
        Picture("skip", panel).AddComponent<MyButtonClick>();
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    static GameObject Label(string name, string text, GameObject parent = null)
    {
        GameObject label = Make(name, parent: parent);
        label.AddComponent<Text>().text = text;
        return label;
    }

    static GameObject Picture(string name, GameObject parent = null)
    {
        GameObject picture = Make(name, parent: parent);
        picture.AddComponent<Image>();
        return picture;
    }

    static Collider Box(GameObject owner, float x, float y, float z)
    {
        Collider box = owner.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        return box;
    }

    static void Follower(GameObject owner)
    {
        SplineFollower follower = owner.AddComponent<SplineFollower>();
        follower.followSpeed = 10;
        follower.length = 50;
    }

    static Sound Sound(string name) => new Sound { name = name, clip = new AudioClip { name = name } };
}
