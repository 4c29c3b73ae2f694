using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the text for key in the current language and refreshes it whenever that text changes.
/// </summary>
public class LocalizationText : MonoBehaviour {
    
	public string key = " ";
	// Use this for initialization
	void Start () {
		this.GetComponent<Text> ().text = LocalizationManager.GetInstance.GetValue (key);
	}
	
	// Update is called once per frame
	void Update () {
		// Compares against a fresh lookup each frame, so a language switch takes effect without
		// any event.
		if (this.GetComponent<Text> ().text == LocalizationManager.GetInstance.GetValue (key))
			return;
		
		this.GetComponent<Text> ().text = LocalizationManager.GetInstance.GetValue (key);
	}
}
