using UnityEngine;

public class disable : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Any click or touch start hides this object, and nothing here shows it again.
        if (Input.GetMouseButtonDown(0))
        {
            gameObject.SetActive(false);
        }
    }
}
