/*
 * Runs the player along a spline. The first mouse press starts the player and camera followers and
 * clears isfinish, and while the button is held, horizontal mouse motion steers the sideways
 * offset. Touching a block trigger stacks that block and makes the character jump, touching the
 * goal shows pop, and jumping calls stopmoveing on a loss.
 */
using UnityEngine;
using Dreamteck.Splines;

public class movement : MonoBehaviour
{
    public static movement Instance;
    SplineFollower follower;
    SplineFollower cameraspline;
    float mousex;
    public GameObject block;
    
    float level;
    jumping jump;
    bool waitingForPress;
    public static bool isfinish;
    public GameObject pop;
    Vector3 direction;
    private void Awake()
    {
        if (!Instance)
        {
            Instance = this;
        }
    }
    void Start()
    {
        jump = GameObject.Find("char").GetComponent<jumping>();
        cameraspline = GameObject.Find("camspline").GetComponent<SplineFollower>();
        cameraspline.enabled = false;
        follower = GetComponent<SplineFollower>();
        follower.enabled = false;
        jump = GameObject.Find("char").GetComponent<jumping>();
        // waitingForPress gates the one-time start. isfinish stays true until the first press.
        waitingForPress = true;
        isfinish = true;
        mousex = 0;
        pop.SetActive(false);
    }
    void Update()
    {
        if (Input.GetMouseButton(0) && waitingForPress)
        {
            cameraspline.enabled = true;
            
            follower.enabled = true;
            waitingForPress = false;
            isfinish = false;
            Debug.Log("gamestart");
        }

        if (Input.GetMouseButtonDown(0))
        {
            mousex = 0;
            Debug.Log("go");
        }


        if (Input.GetMouseButton(0))
        {
            // Converts the scaled delta to radians and clamps it; for example, a delta of 2 gives
            // 2·8·0.01745 ≈ 0.28.
            mousex = Input.GetAxis("Mouse X") * 8 * Mathf.Deg2Rad;
            mousex = Mathf.Clamp(mousex, -1.3f, 1.3f);


            direction += new Vector3(mousex, 0, 0);
            // The offset builds up across frames but stays between -1.35 and 1.35, with y and z
            // set to zero.
            direction = new Vector3(Mathf.Clamp(direction.x, -1.35f, 1.35f), 0, 0);

            follower.motion.offset = direction;
        }
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("block"))
        {
            // Untagging the block first keeps a later trigger from stacking it again.
            other.gameObject.tag = "Untagged";
            // The last child counts as the top of the stack, and the new block is placed 0.25
            // above it in local space.
            var top = transform.GetChild(transform.childCount - 1).localPosition;
            other.gameObject.transform.parent = transform;
            
            other.gameObject.transform.localPosition = new Vector3(0f, top.y + 0.25f, 0f);
            jump.jump();
            other.gameObject.GetComponent<stopblock>().uning();
            AudioManager.instance.Play("blop");
        }
        if (other.gameObject.CompareTag("goal"))
        {
            pop.SetActive(true);
            Destroy(other.gameObject);
            AudioManager.instance.Play("pop");
        }
    }
    public void stopmoveing()
    {
        follower.enabled = false;
    }

}
