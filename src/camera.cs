/*
 * After each frame's updates, moves the main camera onto the player, and once onnn is called,
 * orbits this object 5 degrees per frame around the player.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    public Transform player;
    public bool on = false; 
    void LateUpdate()
    {
        Camera.main.transform.position = player.position;
    }
    void Update()
    {

        if (on)
        {
            transform.RotateAround(player.position, Vector3.up, 5f);
          
        }


    }
    public void onnn()
    {
        on = true;
    }
}
