/*
 * Toggles the saved language between "zh" and "en"; a missing or unknown value becomes "zh".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonClick : MonoBehaviour {
	public void onChangeLangClick() {
		string curLang = PlayerPrefs.GetString("lang");
		if(curLang.Equals("zh")) {
			curLang= "en";
		}else if(curLang.Equals("en")) {
            curLang = "zh";
        } else {
			curLang = "zh";
		}
		PlayerPrefs.SetString("lang", curLang);
		LocalizationManager.GetInstance.setLang(curLang);
	}
}
