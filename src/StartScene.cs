/*
 * When the game starts, Initialize loads the scene named "levelloader" unless that scene is
 * already active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScene : MonoBehaviour {

    [RuntimeInitializeOnLoadMethodAttribute]
    static void Initialize()
    {

        string loaderScene = "levelloader";
        if (SceneManager.GetActiveScene().name.Equals(loaderScene))
        {
            return;
        }

        SceneManager.LoadScene(loaderScene);
    }
}
