using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lazily created singleton that holds both text tables and the current language, persisted under
/// the "lang" preference.
/// </summary>
public class LocalizationManager {

	public string language = "zh";

	private Dictionary<string, string> dic1 = new Dictionary<string, string>();
	private Dictionary<string, string> dic2 = new Dictionary<string, string>();

    private static LocalizationManager _instance;


    public static LocalizationManager GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalizationManager();

				// On first run the language follows Constant.Language when it is "en"; any other
				// value stores "zh".
				if (!PlayerPrefs.HasKey(mytextlang))
				{
					if(Constant.Language == enEnglish)
					{
						PlayerPrefs.SetString(mytextlang, enEnglish);
					}
					else
					{
						PlayerPrefs.SetString(mytextlang, zhChinese);
					}
					

				}
					
				_instance.setLang(PlayerPrefs.GetString(mytextlang));
			}
				

            return _instance;
        }
    }

    public LocalizationManager()
    {
        // The text asset is loaded by the same name as the preference key; each line must read
        // key=zhText=enText.
        string textAsset = Resources.Load<TextAsset>(mytextlang).text;        
        string[] text_arry = textAsset.Split('\n');

        for (int i = 0; i < text_arry.Length; i++)
        {
            if (string.IsNullOrWhiteSpace(text_arry[i]))
            {
                continue;
            }

            // Blank lines, such as the one after a trailing newline, are skipped above; any other
            // line with fewer than three parts throws here, and so does a duplicate key in Add.
            string[] temp = text_arry[i].Split('=');
            dic1.Add(temp[0], temp[1]);
            dic2.Add(temp[0], temp[2]);
        }

 
        
    }

	/// <summary>
	/// Any language other than "zh" reads the English table. An unknown key returns null.
	/// </summary>
	public string GetValue(string key)
	{
		if(language == zhChinese)
		{
			if(!dic1.ContainsKey(key))
				return null;
			
			string value = null;
			dic1.TryGetValue(key, out value);
			return value;
		}
		else
		{
			if(!dic2.ContainsKey(key))
				return null;
			
			string value = null;
			dic2.TryGetValue(key, out value);
			return value;
		}
	}


	private const string zhChinese = "zh";
	private const string enEnglish = "en";

	private const string mytextlang = "lang";

	/// <summary>
	/// Also writes the preference, so the choice survives a restart.
	/// </summary>
	public void setLang(string lan)
	{
		language = lan;

		PlayerPrefs.SetString(mytextlang, lan);
	}
}
