using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets Constant to state 1 in Awake, before any Start on the menu runs.
/// </summary>
public class MyMenu : MonoBehaviour
{
    void Awake()
    {
        Constant.instance.changeState(1);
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
