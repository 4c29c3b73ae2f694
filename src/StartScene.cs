using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScene : MonoBehaviour {

    /// <summary>
    /// Runs once at startup after the first scene loads, and redirects to "levelloader" when
    /// another scene is open.
    /// </summary>
    [RuntimeInitializeOnLoadMethodAttribute]
    static void Initialize()
    {

        string curSaveName = "levelloader";
        if (SceneManager.GetActiveScene().name.Equals(curSaveName))
        {
            return;
        }

        SceneManager.LoadScene(curSaveName);
    }
}
