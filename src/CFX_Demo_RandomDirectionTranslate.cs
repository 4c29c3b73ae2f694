/*
 * Moves this object each frame in a direction that is fixed at start, and can add a drift along
 * gravity.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {
	public float speed = 30;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	public bool gravity = false;

	private Vector3 dir;

	// Use this for initialization
	void Start () {
		// The random angles act only as vector components; the normalized result is masked by axis
		// and then offset by baseDir, so the defaults leave only a positive z.
		dir = new Vector3(Random.Range(0f,360f), Random.Range(0f,360f), Random.Range(0f,360f)).normalized;
		dir.Scale(axis);
		dir += baseDir;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(dir * speed * Time.deltaTime);
		if(gravity)
			transform.Translate(Physics.gravity * Time.deltaTime);
	}
}
