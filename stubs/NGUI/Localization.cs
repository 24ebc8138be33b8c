// Replacement of the NGUI kit's Localization for running the game's scripts here: reads Resources/Localization.txt.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The text asset Localization is CSV: a first row KEY,English,Japanese,... and then one row a
/// key. It is loaded when first used.
/// </summary>
public static class Localization
{
	public static string language;

	static string[] m_Languages;
	static Dictionary<string, string[]> m_Rows;

	/// <summary>
	/// The value of key in the column of language (English when there is no such column); a key
	/// that is missing gives the key itself.
	/// </summary>
	public static string Get(string key)
	{
		if (m_Rows == null)
			Load();
		int column = Math.Max(1, Array.IndexOf(m_Languages, language));
		string[] row;
		return m_Rows.TryGetValue(key, out row) && column < row.Length ? row[column] : key;
	}

	static void Load()
	{
		string[] lines = (Resources.Load("Localization") as TextAsset).text.Replace("\r", "").Split('\n');
		m_Languages = lines[0].Split(',');
		m_Rows = new Dictionary<string, string[]>();
		for (int i = 1; i < lines.Length; ++i)
		{
			string[] row = lines[i].Split(',');
			m_Rows[row[0]] = row;
		}
	}
}
