using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no behaviour; every callback is empty.
/// </summary>
public class MyFinsh : MonoBehaviour
{
    void Awake()
    {
        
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
