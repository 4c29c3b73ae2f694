/*
 * Shows the player's remaining distance to the goal on a Slider whose maximum is the distance at
 * start, so the value falls toward zero as the player gets closer.
 */
using UnityEngine;
using UnityEngine.UI;

public class slid : MonoBehaviour
{
    Slider slider;
    public GameObject player;
    public GameObject goal;
    void Start()
    {
        player = GameObject.Find("player");
        goal = GameObject.Find("goal");

        float distance = Vector3.Distance(player.transform.position, goal.transform.position);
        slider = GetComponent<Slider>();
        slider.maxValue = distance;
        

    }

    // Update is called once per frame
   
    void Update()
    {
        float distance = Vector3.Distance(player.transform.position, goal.transform.position);
        slider.value = distance;
    }
   
}
