/*
 * On start, reads the device's system language, falls back to English when it is not one of nine
 * supported languages, logs the result and assigns it to Localization.language.
 */
using UnityEngine;

public class LocalizeInitializer : MonoBehaviour 
{
	public string startingLanguage = "English";
	
	void Start () 
	{
		Init();
	}

	private void Init()
	{	
        string language = startingLanguage;
		language = Application.systemLanguage.ToString();
        // Comparison is on enum names, so a device set to Italian yields "Italian", matches none
        // of the nine and becomes "English".
        if ( language != SystemLanguage.English.ToString()
            && language != SystemLanguage.Japanese.ToString()
            && language != SystemLanguage.French.ToString()
            && language != SystemLanguage.German.ToString()
            && language != SystemLanguage.Portuguese.ToString()
            && language != SystemLanguage.Chinese.ToString()
            && language != SystemLanguage.Russian.ToString()
            && language != SystemLanguage.Spanish.ToString()
            && language != SystemLanguage.Korean.ToString()
           )
        {
			language = SystemLanguage.English.ToString();
        }
        Util.DebugLog(language);
		Localization.language = language;
	}
}
