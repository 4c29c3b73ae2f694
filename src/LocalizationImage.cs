/*
 * Keeps an Image's sprite in step with the localization manager's language, choosing the zh or en
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationImage : MonoBehaviour {
	public string language = "";
	public Sprite zh;
	public Sprite en;
	// Use this for initialization
	void Start () {
		language = LocalizationManager.GetInstance.language;
		if (language == "zh") {
			this.GetComponent<Image>().sprite = zh;
		}
		if (language == "en") {
			this.GetComponent<Image>().sprite = en;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Comparing against the cached language means the sprite is reassigned only on the frame
		// after a change; other values keep the current sprite.
		if (language == LocalizationManager.GetInstance.language)
			return;
		language = LocalizationManager.GetInstance.language;
        if (language == "zh")
        {
            this.GetComponent<Image>().sprite = zh;
        }
        if (language == "en")
        {
            this.GetComponent<Image>().sprite = en;
        }
    }
}
