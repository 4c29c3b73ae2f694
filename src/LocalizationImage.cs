using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps between the zh and en sprites whenever the manager's language changes.
/// </summary>
public class LocalizationImage : MonoBehaviour {
	public string key = "";
	public Sprite zh;
	public Sprite en;
	// Use this for initialization
	void Start () {
		key = LocalizationManager.GetInstance.language;
		if (key == "zh") {
			this.GetComponent<Image>().sprite = zh;
		}
		if (key == "en") {
			this.GetComponent<Image>().sprite = en;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Polls each frame and only touches the Image when the language has changed since the last
		// check.
		if (key == LocalizationManager.GetInstance.language)
			return;
		key = LocalizationManager.GetInstance.language;
        if (key == "zh")
        {
            this.GetComponent<Image>().sprite = zh;
        }
        if (key == "en")
        {
            this.GetComponent<Image>().sprite = en;
        }
    }
}
