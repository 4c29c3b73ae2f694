using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Entering the game sets state 2, drops the banner and opens interstitial slots 0 and 1.
/// </summary>
public class MyStartGame : MonoBehaviour
{
    void Awake()
    {
        Constant.instance.changeState(2);
        Constant.instance.destroyBanner();
        Constant.instance.openInsertOP(0);
        Constant.instance.openInsertOP(1);

    }


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
