using UnityEngine;
using UnityEngine.UI;

public class slid : MonoBehaviour
{
    Slider s2;
    public GameObject a;
    public GameObject b;
    void Start()
    {
        a = GameObject.Find("player");
        b = GameObject.Find("goal");

        // The maximum is the starting player-to-goal distance, so the bar drains as the player
        // nears.
        float dis = Vector3.Distance(a.transform.position, b.transform.position);
        s2 = GetComponent<Slider>();
        s2.maxValue = dis;
        

    }

    // Update is called once per frame
   
    void Update()
    {
        // Both found objects must still exist, or this throws each frame.
        float dis = Vector3.Distance(a.transform.position, b.transform.position);
        s2.value = dis;
    }
   
}
