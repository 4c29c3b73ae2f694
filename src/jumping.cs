/*
 * Handles the character's contacts: midblock, floor or deadfloor ends the run as a loss and
 * goalfloor ends it as a win. Each outcome shows a result panel, fires an animator trigger, stops
 * the camera spline and sets movement.isfinish. Start looks up the panels, the player and the
 * camera spline by name and then hides them, so those objects must be active when the scene loads,
 * because Find skips inactive objects. movement calls jump for each stacked block, and Vectory is
 * a separate win path.
 */
using UnityEngine;
using Dreamteck.Splines;
using UnityEngine.SceneManagement;

public class jumping : MonoBehaviour
{
    public static jumping Instance;
    movement playerMovement;
    Animator animator;
    public GameObject levelpassed;
    public GameObject levelfailed;
    SplineFollower cameraspline;
    private void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
    }
    // Start is called before the first frame update
    public void Start()
    {

        levelfailed = GameObject.Find("loss panel");
        levelpassed = GameObject.Find("win panel");
        levelfailed.SetActive(false);
        levelpassed.SetActive(false);
        animator = GetComponent<Animator>();
        playerMovement = GameObject.Find("player").GetComponent<movement>();
        cameraspline = GameObject.Find("camspline").GetComponent<SplineFollower>();
        cameraspline.enabled = false;
    }
    public void OnCollisionEnter(Collision collision)
    {
        // isfinish is true before the first press and after any result, so contacts at those times
        // do nothing and each run gets only one outcome.
        if (movement.isfinish) return;
        if (collision.gameObject.tag == "midblock" || collision.gameObject.tag == "floor")
        {
            playerMovement.stopmoveing();
            animator.SetTrigger("died");
            levelfailed.SetActive(true);
            cameraspline.enabled = false;
            playerMovement.stopmoveing();
            Debug.Log("died!1");
            Constant.instance.changeState(3);
            Constant.instance.openInsertOP(5);
            movement.isfinish = true;
        }
        if (collision.gameObject.tag == "goalfloor")
        {
            levelpassed.SetActive(true);
            animator.SetTrigger("won");
            
            // Stores the next build index as the level; for example, a win in scene 2 stores 3.
            PlayerPrefs.SetInt("level", SceneManager.GetActiveScene().buildIndex+1);
            
            cameraspline.enabled = false;
            
            Constant.instance.changeState(3);
            Constant.instance.openInsertOP(5);
            movement.isfinish = true;
        }
        if (collision.gameObject.tag == "deadfloor")
        {
            
            playerMovement.stopmoveing();
            animator.SetTrigger("died");
            levelfailed.SetActive(true);
            
            cameraspline.enabled = false;
            
            playerMovement.stopmoveing();
            Debug.Log("died!2");

            movement.isfinish = true;

            Constant.instance.changeState(3);
            Constant.instance.openInsertOP(5);
        }
    }
    /// <summary>
    /// Wins like goalfloor does, saving the next level and setting isfinish, but without calling
    /// Constant.
    /// </summary>
    public void Vectory()
    {
        levelpassed.SetActive(true);
        animator.SetTrigger("won");

        PlayerPrefs.SetInt("level", SceneManager.GetActiveScene().buildIndex+1);
        
        cameraspline.enabled = false;
        Debug.Log("win!");
        movement.isfinish = true;
    }
    public void jump()
    {
        animator.SetTrigger("jump");
        // Lifts the character 3 units at once each time a block is stacked.
        transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
    }
}
