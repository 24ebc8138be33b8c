/*
 * Static helpers shared across the game: JSON persistence of objects and flags in PlayerPrefs,
 * debug logging gated on the player's user code, IMGUI gauge drawing with a cached white texture,
 * localized time-remaining text, coordinate conversion between the main camera, the NGUI camera
 * and IMGUI screen space, and small math and file helpers. Save writes under a key that the Load
 * overloads and Reset later read or delete, and OneTimeCheck and PlayerPrefsString each wrap a
 * single key the same way. Remaining-time text flows from RemainTimeCheckTimer into
 * ToRemainTimeString, which picks one unit and passes it to Locale.
 */
using UnityEngine;
using System;
using System.IO;
using Serialization;

public class Util
{
    public static string[] leaderboardIDs = { 
															"LEADERBOARD_ID_1",
															"LEADERBOARD_ID_2",
															"LEADERBOARD_ID_3",
															"LEADERBOARD_ID_4",
															"LEADERBOARD_ID_5",
															"LEADERBOARD_ID_6",
															"LEADERBOARD_ID_7",
															"LEADERBOARD_ID_8",
															"LEADERBOARD_ID_9" };

	/// <summary>
	/// Logs only when PlayerInfo.Instance.m_UserCode is positive; zero or negative codes suppress
	/// output.
	/// </summary>
	public static void DebugLog(object text)
	{
		if ( PlayerInfo.Instance.m_UserCode > 0 )
		{
			Debug.Log(text);
		}
	}

	#region clipboard
	public static Texture2D _whiteTexture;
	/// <summary>
	/// Built once on first access and reused; DrawGauge sets it as the box background so that
	/// GUI.backgroundColor tints the boxes to solid colours.
	/// </summary>
	public static Texture2D whiteTexture
	{
		get 
		{
			if (_whiteTexture == null)
			{
				_whiteTexture = new Texture2D( 2, 2, TextureFormat.ARGB32, false);
				_whiteTexture.SetPixel(0, 0, Color.white);
				_whiteTexture.SetPixel(1, 0, Color.white);
				_whiteTexture.SetPixel(0, 1, Color.white);
				_whiteTexture.SetPixel(1, 1, Color.white);
				_whiteTexture.Apply();
			}
			return _whiteTexture;
		}
	}
	#endregion

	/// <summary>
	/// Stores instance as JSON text under the key name, replacing any earlier value; the Load
	/// overloads and Reset use the same key.
	/// </summary>
	public static void	Save<T>(T instance, string name)
	{
		string str = UnitySerializer.JSONSerialize(instance);
		PlayerPrefs.SetString(name, str);
	}

	/// <summary>
	/// Fills an existing object in place from the stored JSON; returns false without touching o
	/// when the key is absent or holds an empty string.
	/// </summary>
	public static bool	Load<T>(string name, T o) where T : class
	{
		string str = PlayerPrefs.GetString(name);

		if (!string.IsNullOrEmpty(str))
		{
			UnitySerializer.JSONDeserializeInto(str, o);
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Builds a new instance from the stored JSON, or returns null when the key is absent or empty.
	/// </summary>
	public static T	Load<T>(string name) where T : class
	{
		string str = PlayerPrefs.GetString(name);

		if (!string.IsNullOrEmpty(str))
		{
			return UnitySerializer.JSONDeserialize<T>(str);
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// percentage is on a 0-100 scale: CheckProbability(25) succeeds when the roll times 100 is at
	/// most 25, and 100 or more always succeeds.
	/// </summary>
	public static bool CheckProbability(float percentage)
	{
		return ((UnityEngine.Random.Range(0f, 1f) * 100f) <= percentage);
	}

    /// <summary>
    /// After deletion the Load overloads see an empty string and report nothing stored.
    /// </summary>
    public static void Reset(string name)
    {
        PlayerPrefs.DeleteKey(name);

    }
    
	/// <summary>
	/// percentage is a 0-1 fraction of the inner width; with width 102 and 0.5 the yellow bar is 50
	/// pixels wide inside a one-pixel black border. GUI calls like these belong in OnGUI.
	/// </summary>
	public static void DrawGauge(float x, float y, float width, float height, float percentage)
	{
        const float BORDER = 1.0f;
        Rect boundBox = new Rect(x, y, width, height);
		Rect gaugeBar = new Rect(x + BORDER, y + BORDER, (width - (BORDER * 2)) * percentage, height - (BORDER * 2));
		// draw col of border

		GUI.skin.box.normal.background = whiteTexture;

		GUI.backgroundColor = Color.black;
		GUI.Box(boundBox, (Texture)null);

        GUI.backgroundColor = Color.yellow;
        GUI.Box(gaugeBar, (Texture)null);
	}

	public static void ShowMessage(string title, string msg)
	{
	}

	public static bool ShowConfirmation(string title, string msg)
	{
        return false;
	}

	/// <summary>
	/// Both bounds are inclusive: Inbounds(5, 1, 5) is true.
	/// </summary>
	public static bool Inbounds(int num, int min, int max)
	{
		if ( num < min || num > max )
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	public static bool Inbounds(float num, float min, float max)
	{
		if ( num < min || num > max )
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	public static float Abs(float fValue)
	{
		if (fValue < 0f)
		{
			return -fValue;
		}
		else
		{
			return fValue;
		}
	}

	public static int Abs(int iValue)
	{
		if (iValue < 0)
		{
			return -iValue;
		}
		else
		{
			return iValue;
		}
	}

	/// <summary>
	/// Angle in degrees measured from +Y toward +X: 0 gives (0,1) and 90 gives (1,0).
	/// </summary>
	public static Vector2 GetVector(float fAngle)
	{
		float fRad = fAngle * Mathf.Deg2Rad;
		return new Vector2(Mathf.Sin(fRad) ,Mathf.Cos(fRad));
	}

	public static string ToRemainTimeString(int iSecond)
	{
		return Util.ToRemainTimeString(new TimeSpan(0, 0, iSecond));
	}

	/// <summary>
	/// Shows only the largest non-zero unit, passing its count as the format argument of the
	/// localized key; 1 day 5 hours shows the day count alone, and anything under a minute, zero
	/// included, falls through to seconds.
	/// </summary>
	public static string ToRemainTimeString(TimeSpan timeSpan)
	{
		// 시간으로 환산하여 출력할 문자열을 반환하는 함수
		if ( timeSpan.Days > 0 )
		{
			return Locale.Get("~xDay", timeSpan.Days);
		}
		if (timeSpan.Hours > 0)
		{
			return Locale.Get("~xHour", timeSpan.Hours);
		}
		if (timeSpan.Minutes > 0)
		{
			return Locale.Get("~xMin", timeSpan.Minutes);
		}
		return Locale.Get("~xSec", timeSpan.Seconds);
	}

	/// <summary>
	/// Counts down to iCheckHour hours after time, measured against local DateTime.Now; returns an
	/// empty string once that moment is reached or passed.
	/// </summary>
	public static string RemainTimeCheckTimer(DateTime time, int iCheckHour)
	{
		string strTimeRemain = string.Empty;
		
		DateTime endTime =time.AddHours(iCheckHour);
		TimeSpan span = endTime - DateTime.Now;
		if (span.Ticks > 0)
		{
			strTimeRemain = Util.ToRemainTimeString(span);
		}

		return strTimeRemain;
	}

	/// <summary>
	/// Shows one object and hides the other; a null side is skipped.
	/// </summary>
	public static void SwitchUI(GameObject trueSide, GameObject falseSide, bool selector)
	{
		if (trueSide != null)
		{
			trueSide.SetActive(selector);
		}

		if (falseSide != null)
		{
			falseSide.SetActive(!selector);
		}
	}

	/// <summary>
	/// Projects a world position through the main camera into viewport space, then back out through
	/// the NGUI camera, so a UI element can sit over a 3D object at depth z.
	/// </summary>
	public static Vector3 Convert3DToNGUI(Vector3 pos, float z)
	{
		Vector3 viewportPos = Camera.main.WorldToViewportPoint(pos);
		Vector3 world = UICamera.mainCamera.ViewportToWorldPoint(viewportPos);
		world.z = z;
		return world;
	}

	public static Vector2 ConvertNGUIToGUI(Vector3 pos)
	{
		Vector3 screenPos = UICamera.mainCamera.WorldToScreenPoint(pos);
		// Screen coordinates start bottom-left while IMGUI starts top-left, hence the y flip; z is
		// dropped in the Vector2 conversion.
		screenPos.y = Screen.height - screenPos.y;
		return screenPos;
	}

	/// <summary>
	/// Returns unscaled frame time but 0 while timeScale is 0, so callers that accumulate it stop
	/// advancing during a pause.
	/// </summary>
	public static float SafeRealTime()
	{
		if (Time.timeScale == 0.0f)
		{
			return 0.0f;
		}
		else
		{
			return Time.unscaledDeltaTime;
		}
	}

	public static float GetDivideValue(float numerator, float denominator)
	{
		// A zero denominator yields 0 instead of infinity or NaN.
		if( denominator == 0 )
			return 0;

		return (numerator / denominator);
	}

	public static void SetAllVisible(Transform parent, bool visible)
	{
		// Only direct children are toggled; the parent and deeper descendants keep their own
		// active flags.
		foreach (Transform child in parent)
			child.gameObject.SetActive(visible);
	}

	/// <summary>
	/// Quotes are removed only when the string starts with one; it then splits on spaces, commas
	/// and newlines and drops empty pieces, so "a, b c" gives {"a","b","c"}.
	/// </summary>
	public static string[] SplitForParsing(string strAbiliity)
	{
		if ( strAbiliity.StartsWith("\"") )
		{
			strAbiliity = strAbiliity.Replace("\"", string.Empty);
		}

		string[] arrStrSplit = strAbiliity.Split(new char[] { ' ', ',', '\n' }, StringSplitOptions.RemoveEmptyEntries);

		return arrStrSplit;
	}

	/// <summary>
	/// At or above the cap it shows the surplus as "+n" or "MAX"; otherwise iSec is shown as
	/// minutes:seconds, so 125 gives "2:05".
	/// </summary>
	public static string StaminaLabelToString(int iSec = 0)
	{
		if ( PlayerInfo.Instance.m_Stamina >= PlayerInfo.Instance.m_StaminaMax )
		{
			if ( PlayerInfo.Instance.m_Stamina > PlayerInfo.Instance.m_StaminaMax )
			{
				return "+" + (PlayerInfo.Instance.m_Stamina - PlayerInfo.Instance.m_StaminaMax);
			}
			else
			{
				return "MAX";
			}
		}

		int m = iSec / 60;
		int s = iSec % 60;

		return string.Format("{0}:{1:00}", m, s);
	}

    /// <summary>
    /// Writes the string and a line terminator to the platform path from pathForDocumentsFile;
    /// readStringFromFile maps the same filename.
    /// </summary>
    public static void writeStringToFile(string str, string filename)
    {
        string path = pathForDocumentsFile(filename);
        Debug.Log("Write Success , Path :" + path);

        DebugLog("Tester - Path : " + path);
        FileStream file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite);

        StreamWriter sw = new StreamWriter(file);
        sw.WriteLine(str);
        sw.Close();
        file.Close();

    }

    /// <summary>
    /// Returns only the first line of the file, or null when the file does not exist.
    /// </summary>
    public static string readStringFromFile(string filename)
    {
        string path = pathForDocumentsFile(filename);
        if (File.Exists(path))
        {
            FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(file);
            string str = null;

            str = sr.ReadLine();

            sr.Close();
            file.Close();

            return str;
        }

        return null;
    }

    /// <summary>
    /// On iOS it drops the last five characters of dataPath and then the last path segment before
    /// appending Documents; Android adds a ".txt" extension under persistentDataPath; elsewhere the
    /// file sits beside the data folder.
    /// </summary>
    public static string pathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string path = Application.dataPath.Substring(0,
                Application.dataPath.Length - 5);
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(Path.Combine(path, "Documents"), filename);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            string path = Application.persistentDataPath + "/" + filename + ".txt";

            return path;
        }
        else
        {
            string path = Application.dataPath;
            path = path.Substring(0, path.LastIndexOf('/'));
            return Path.Combine(path, filename);
        }
    }

    /// <summary>
    /// Return Percent by min max middle.
    /// </summary>
    public static float GetPercent(float min, float max, float middle, float value)
    {
        // Piecewise linear, with 0..middle mapped to 0..0.5 and middle..max to 0.5..1; with middle
        // 10 and max 30, value 20 gives ((10/20)+1)*0.5 = 0.75 and value 5 gives 0.25.
        if (value == middle)
            return 0.5f;
        else if (value < middle)
            return ((value / middle) * 0.5f);

        return ((((value - middle) / (max - middle)) + 1) * 0.5f);        
    }

    /// <summary>
    /// One-shot flag in PlayerPrefs: Set stores the key, the next Check returns true and deletes
    /// it, and later Checks return false until Set runs again.
    /// </summary>
    public class OneTimeCheck
    {
        string name;
        public OneTimeCheck(string n)
        {
            name = n;
        }

        public bool Check()
        {
            if (PlayerPrefs.HasKey(name))
            {
                PlayerPrefs.DeleteKey(name);
                return true;
            }

            return false;
        }

        public void Set()
        {
            PlayerPrefs.SetInt(name, 1);
        }
    }


}

/// <summary>
/// 테스트용 PlayerPrefs 랩핑 
/// 프리팹 구조 없이 로컬값 을 기억 하기 위한 리퍼런스 변수 (T1152)
/// </summary>
public class PlayerPrefsString
{
    string name;
    public PlayerPrefsString(string _name)
    {
        name = _name;
    }

    public void Set(string s)
    {
        PlayerPrefs.SetString(name, s);
    }

    /// <summary>
    /// Each conversion reads the current stored value, giving an empty string when the key was
    /// never set.
    /// </summary>
    public static implicit operator string(PlayerPrefsString d)
    {
        return PlayerPrefs.GetString(d.name);
    }
}


public class DebugUtils
{
	public DebugUtils() {}

	/// <summary>
	/// Logs an error on failure but does not throw, so execution continues past a failed assertion.
	/// </summary>
	public static void Assert(bool condition)
	{
		if (!condition)
		{
			Debug.LogError("Assertion failed.");
		}
	}
}
