using UnityEngine;
using System;

public class Locale : MonoBehaviour 
{
    /// <summary>
    /// Return localized text from key.
    /// </summary>
    /// <param name="Key">Key.</param>
    /// <param name="parameters">Additional Parameter</param>
    public static string Get(string Key, params object[] parameters)
    {
        // Fills {0}, {1} placeholders in the localized text; a placeholder without a matching
        // argument throws FormatException.
        return String.Format(Localization.Get(Key), parameters);   
    }
}
