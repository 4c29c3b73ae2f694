using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MyLoading : MonoBehaviour
{


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("DelayToInvokeDo");
    }


    /// <summary>
    /// Waits two seconds, then loads the scene named "1".
    /// </summary>
    IEnumerator DelayToInvokeDo()
    {
        yield return new WaitForSeconds(2.0f);

        SceneManager.LoadScene("1");
    }
}
