/*
 * Routes menu buttons: most forward to Constant, and entering the tutorial shows the teach panel
 * first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MyButtonClick : MonoBehaviour
{
    public GameObject TeachPanel;

    public void onExitClick()
    {
        Constant.instance.exit();
    }

    public void onJumpGameClick()
    {
        Constant.instance.jumpGame();
    }

    public void onYSClick()
    {
        Constant.instance.clickYS();
    }

    public void onStartGame()
    {
        // Loads by build index, using 1 when no "level" value has been saved.
        SceneManager.LoadScene(PlayerPrefs.GetInt("level", 1));
    }


    public void onReward()
    {
        Constant.instance.openVideo();
    }



    public void enterTeach()
    {
        TeachPanel.SetActive(true);
        Constant.instance.changeState(2);
        Constant.instance.openInsertOP(4);
    }
}
