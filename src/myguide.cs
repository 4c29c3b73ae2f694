/*
 * Runs the guide screen: on start it sets Constant.firstguide, writes the tip text for the saved
 * language and calls openInsertVO(0) and changeState(0) on Constant. Closing it removes the guide
 * object and repeats those two calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class myguide : MonoBehaviour
{
    public Text titile;
    public Text desc;

    public bool next = true;
    public int state;

    public List<Sprite> guideImageList;

    public Image guidImage;

    public GameObject tip1;

    void Start()
    {
        Constant.firstguide = true;
        // A saved language other than "zh" or "en" leaves the tip text as set in the scene.
        string curLang = PlayerPrefs.GetString("lang");
        if (curLang.Equals("zh"))
        {
            tip1.GetComponent<Text>().text = "点击屏幕开始游戏\n当木偶转身时候不可移动\n直到触摸到木偶才算获胜\n加油哦~";
        }
        else if (curLang.Equals("en"))
        {
            tip1.GetComponent<Text>().text = "Click on the screen to start the game\nTouch the puppet to win";
        }
        //广告调用界面打开是插屏广告
        Constant.instance.openInsertVO(0);
        Constant.instance.changeState(0);
    }

    public void init(string titile, string desc, int state, bool next)
    {

    }

    public void onDestroyClick()
    {
        // Destroy takes effect at the end of the frame, so the Constant calls that follow still
        // run from this component.
        Destroy(gameObject);
        Constant.instance.openInsertVO(0);
        Constant.instance.changeState(0);
    }
}
