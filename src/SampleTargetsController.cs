/*
 * Shows a smoothed frame rate each frame and restarts named states on two animators.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SampleTargetsController : MonoBehaviour
{
    public Animator leftAnim;

    public Animator rightAnim;

    public Text framerate;

    void Start()
    {

    }

    void Update()
    {
        // The reciprocal of the smoothed frame time gives frames per second: 0.0167 seconds rounds
        // to 60.
        framerate.text = "FPS: " + Mathf.RoundToInt(1 / Time.smoothDeltaTime);
    }

    public void PlayLeftAnimation( string stateName )
    {
        // Layer 0 at normalized time 0 restarts the state even if it is already playing.
        leftAnim.Play(stateName, 0, 0);
    }

    public void PlayRightAnimation( string stateName )
    {
        rightAnim.Play(stateName, 0, 0);
    }
}
