/*
 * Loads a two-language text table from a Resources text asset and returns the string for the
 * active language by key. The lazily created singleton seeds the saved language from
 * Constant.Language on first run, then applies it through setLang, which writes it back to
 * PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager {

	public string language = "zh";

	private Dictionary<string, string> zhTexts = new Dictionary<string, string>();
	private Dictionary<string, string> enTexts = new Dictionary<string, string>();

    private static LocalizationManager _instance;


    public static LocalizationManager GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalizationManager();

				// On first launch only an exact "en" from Constant.Language stores English; any
				// other value stores Chinese.
				if (!PlayerPrefs.HasKey(langKey))
				{
					if(Constant.Language == enEnglish)
					{
						PlayerPrefs.SetString(langKey, enEnglish);
					}
					else
					{
						PlayerPrefs.SetString(langKey, zhChinese);
					}
					

				}
					
				_instance.setLang(PlayerPrefs.GetString(langKey));
			}
				

            return _instance;
        }
    }

    public LocalizationManager()
    {
        // The asset shares its name with the PlayerPrefs key, and each line reads key=zh=en:
        // "title=A=B" maps title to A in zhTexts and to B in enTexts; parts after the third are
        // dropped.
        string text = Resources.Load<TextAsset>(langKey).text;        
        string[] lines = text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (string.IsNullOrWhiteSpace(lines[i]))
            {
                continue;
            }

            // Blank lines, such as the one after a trailing newline, are skipped above; any other
            // line with fewer than three parts throws here, and so does a duplicate key in Add.
            string[] parts = lines[i].Split('=');
            zhTexts.Add(parts[0], parts[1]);
            enTexts.Add(parts[0], parts[2]);
        }

 
        
    }

	/// <summary>
	/// Only an exact "zh" reads the Chinese table; every other language reads English. A key absent
	/// from that table returns null.
	/// </summary>
	public string GetValue(string key)
	{
		if(language == zhChinese)
		{
			if(!zhTexts.ContainsKey(key))
				return null;
			
			string value = null;
			zhTexts.TryGetValue(key, out value);
			return value;
		}
		else
		{
			if(!enTexts.ContainsKey(key))
				return null;
			
			string value = null;
			enTexts.TryGetValue(key, out value);
			return value;
		}
	}


	private const string zhChinese = "zh";
	private const string enEnglish = "en";

	private const string langKey = "lang";

	/// <summary>
	/// The value is stored as given, so an unknown code makes GetValue fall back to English.
	/// </summary>
	public void setLang(string lang)
	{
		language = lang;

		PlayerPrefs.SetString(langKey, lang);
	}
}
