/*
 * Handles a stacked block's contacts: a midblock detaches it and destroys a, a goalfloor destroys
 * it, and a deadfloor destroys both.
 */
using UnityEngine;

public class stopblock : MonoBehaviour
{
    public GameObject a;
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "midblock")
        {
            // After untagging, this midblock no longer counts as one, including for the character
            // in jumping.
            collision.gameObject.tag = "Untagged";
           
            transform.parent = null;
            Destroy(a);
        }
        if(collision.gameObject.tag == "goalfloor")
        {
            Destroy(gameObject);
            AudioManager.instance.Play("blop");
        }
        if (collision.gameObject.tag == "deadfloor")
        {
            Destroy(a);
            Destroy(gameObject);
            AudioManager.instance.Play("blop");
        }
    }
    public void uning()
    {
        int count = transform.childCount;
        // Each pass moves child 0 up to this block's parent, so count is read before the loop as
        // the list shrinks.
        for (int i = 0; i < count; ++i) { 
            transform.GetChild(0).parent = transform.parent;
        }
    }
}
