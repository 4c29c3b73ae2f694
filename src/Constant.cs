using UnityEngine;

/// <summary>
/// The publishing channel, the game's settings and state, and the calls into the channel's SDK on the Java side;
/// the first instance survives scene loads.
/// </summary>
public class Constant : MonoBehaviour
{
    public enum QuDaoType { HUAWEI, HUAWEI_HAIWAI, OPPO, VIVO, AAAAMAX }

    public static Constant instance;
    // true: the rewarded-video button may show.
    public static bool ShowVideo = true;
    // false until the tutorial has been shown.
    public static bool firstguide = false;
    // The language of the first run.
    public static string Language = "zh";

    public QuDaoType qudao;
    // 0 tutorial, 1 menu, 2 playing, 3 level over.
    public int state;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void changeState(int state)
    {
        this.state = state;
        callSdk("changeState", state);
    }

    public void destroyBanner() { callSdk("destroyBanner"); }

    public void openInsertOP(int index) { callSdk("openInsertOP", index); }

    public void openInsertVO(int index) { callSdk("openInsertVO", index); }

    public void openVideo() { callSdk("openVideo"); }

    public void jumpGame() { callSdk("jumpGame"); }

    public void clickYS() { callSdk("clickYS"); }

    public void exit() { Application.Quit(); }

    void callSdk(string method, params object[] args)
    {
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call(method, args);
    }
}
