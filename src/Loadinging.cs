using UnityEngine;
using UnityEngine.SceneManagement;

public class Loadinging : MonoBehaviour
{
    public GameObject loadingText;

    private void Start() {
        loadingText.SetActive(true);
        Debug.Log("loading");
        // Invoke finds showLevel by its string name, so renaming the method stops the call without
        // a compile error.
        Invoke("showLevel", 2.0f);
    }

    /// <summary>
    /// Two seconds after start, hides the label and passes state 1 to Constant before the banner
    /// and openInsertOP calls.
    /// </summary>
    private void showLevel() {
        loadingText.SetActive(false);
        Debug.Log("mainmenu");
        Constant.instance.changeState(1);
        Constant.instance.destroyBanner();
        Constant.instance.openInsertOP(0);
        Constant.instance.openInsertOP(1);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
