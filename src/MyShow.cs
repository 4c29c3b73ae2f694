/*
 * Decides at start whether a UI object is visible, from the role string in curqudao and the
 * channel reported by Constant.instance.qudao. The object is hidden first, then each case either
 * returns early, leaving it hidden, or activates it. The "kefu" case also writes a support label
 * in the saved language. An unrecognized role leaves the object hidden.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 这个类用来控制，显示，背景，客服，游戏视频，
/// </summary>
public class MyShow : MonoBehaviour
{
    public string curqudao;

    // Start is called before the first frame update
    void Start()
    {
        // Hiding first makes every early return below mean "not shown on this channel".
        gameObject.SetActive(false);

        switch (curqudao)
        {
            // Shown on every channel except HUAWEI_HAIWAI.
            case "bg":
                {
                    if (Constant.instance.qudao == Constant.QuDaoType.HUAWEI_HAIWAI)
                        return;

                    gameObject.SetActive(true);
                    break;
                }
            // Also excluded on HUAWEI_HAIWAI; elsewhere visibility follows Constant.ShowVideo, so
            // it can still end up hidden.
            case "video":
                {
                    if (Constant.instance.qudao == Constant.QuDaoType.HUAWEI_HAIWAI)
                        return;

                    gameObject.SetActive(Constant.ShowVideo);
                    break;
                }
            // Shown only on HUAWEI.
            case "libao":
                {
                    if (Constant.instance.qudao != Constant.QuDaoType.HUAWEI)
                        return;

                    gameObject.SetActive(true);
                    break;
                }
            // Shown only on OPPO.
            case "moregame":
                {
                    if (Constant.instance.qudao != Constant.QuDaoType.OPPO)
                        return;

                    gameObject.SetActive(true);
                    break;
                }
            // Hidden on HUAWEI and AAAAMAX, shown on all others.
            case "close":
                {
                    if (Constant.instance.qudao == Constant.QuDaoType.HUAWEI || Constant.instance.qudao == Constant.QuDaoType.AAAAMAX)
                        return;

                    gameObject.SetActive(true);
                    break;
                }
            // Hidden on HUAWEI, AAAAMAX and HUAWEI_HAIWAI.
            case "yinsi":
                {
                    if (Constant.instance.qudao == Constant.QuDaoType.HUAWEI || Constant.instance.qudao == Constant.QuDaoType.AAAAMAX
                        || Constant.instance.qudao == Constant.QuDaoType.HUAWEI_HAIWAI)
                        return;

                    gameObject.SetActive(true);
                    break;
                }
            // Hidden only on HUAWEI.
            case "gonggao":
                {
                    if (Constant.instance.qudao == Constant.QuDaoType.HUAWEI)
                        return;

                    gameObject.SetActive(true);
                    break;
                }
            // Only VIVO and OPPO activate this object; on other channels it stays hidden from
            // above.
            case "kefu":
                {
                    if (Constant.instance.qudao == Constant.QuDaoType.VIVO)
                    {
                        // Activation comes before the text lookup because GetComponentInChildren
                        // skips components inactive in the hierarchy, and the object was hidden at
                        // the top of Start.
                        gameObject.SetActive(true);
                        string curLang = PlayerPrefs.GetString("lang");
                        // A saved language other than "zh" or "en" keeps whatever text the label
                        // already had.
                        if (curLang.Equals("zh"))
                        {
                            gameObject.GetComponentInChildren<Text>().text = "客服QQ：\n100000001";
                        }
                        else if (curLang.Equals("en"))
                        {
                            gameObject.GetComponentInChildren<Text>().text = "QQ：\n100000001";
                        }

                    }
                        

                    if (Constant.instance.qudao == Constant.QuDaoType.OPPO)
                    {
                        gameObject.SetActive(true);

                        string curLang = PlayerPrefs.GetString("lang");
                        if (curLang.Equals("zh"))
                        {
                            gameObject.GetComponentInChildren<Text>().text = "客服QQ：\n100000002";
                        }
                        else if (curLang.Equals("en"))
                        {
                            gameObject.GetComponentInChildren<Text>().text = "QQ：\n100000002";
                        }
                    }


                    break;
                }
            default:
                break;
        }


    }

    // Update is called once per frame
    void Update()
    {

    }
}
