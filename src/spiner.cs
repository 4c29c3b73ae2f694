using UnityEngine;

public class spiner : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns at a steady 45 degrees per second about local Y.
        transform.Rotate(0f, 45 * Time.deltaTime, 0f);
    }
}
