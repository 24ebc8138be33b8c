/*
 * Exercises the static Util helpers and their companion types through xUnit facts that share
 * global engine state: PlayerPrefs keys, the GUI box log, the main and UI cameras, the player loop
 * and the PlayerInfo singleton. Each fact sets the values it reads, such as the language, stamina
 * or camera positions, before asserting. Many assertions pin exact truncation and inset numbers,
 * so a change to rounding or layout in Util surfaces here.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class UtilTests
{
	/// <summary>
	/// Plain public fields are the shape the save and load round trip is checked against.
	/// </summary>
	public class Saved
	{
		public int count;
		public string text;
	}

	[Fact]
	public void PlayerPrefs_KeepObjectsAndFlags()
	{
		Util.Save(new Saved { count = 3, text = "x" }, "saved");
		Saved into = new Saved();
		// Loading into an existing instance reports success with true and fills its fields in
		// place.
		Assert.True(Util.Load("saved", into));
		Assert.Equal(3, into.count);
		Assert.Equal("x", Util.Load<Saved>("saved").text);

		PlayerPrefs.SetString("empty", "");
		// A key that was never written gives false, while a key holding an empty string loads as
		// null rather than as an empty object.
		Assert.False(Util.Load("missing", into));
		Assert.Null(Util.Load<Saved>("empty"));
		Util.Reset("saved");
		Assert.Null(Util.Load<Saved>("saved"));

		Util.OneTimeCheck once = new Util.OneTimeCheck("once");
		// The flag reads true exactly once after Set and false on the next check, so a check
		// consumes it.
		Assert.False(once.Check());
		once.Set();
		Assert.True(once.Check());
		Assert.False(once.Check());

		PlayerPrefsString remembered = new PlayerPrefsString("remembered");
		// An unset key reads back as an empty string through the explicit cast.
		Assert.Equal("", (string)remembered);
		remembered.Set("v");
		Assert.Equal("v", (string)remembered);
	}

	[Fact]
	public void StringFile_IsWrittenBesideTheDataFolder_AndAMissingOneReadsNull()
	{
		string path = Util.pathForDocumentsFile("util_test.txt");
		// The file lands in the parent folder of Application.dataPath, not inside it.
		Assert.Equal(Path.Combine(Path.GetDirectoryName(Application.dataPath), "util_test.txt"), path);
		Util.writeStringToFile("hello", "util_test.txt");
		Assert.Equal("hello", Util.readStringFromFile("util_test.txt"));
		File.Delete(path);
		// After deletion, reading yields null instead of throwing.
		Assert.Null(Util.readStringFromFile("util_test.txt"));
	}

	[Fact]
	public void TimeAndStaminaTexts()
	{
		Localization.language = "English";
		// Only the largest whole unit is shown: 1 day 5 hours gives "1 days", and 3700 seconds,
		// which is 1 hour 1 minute 40 seconds, gives "1 hours".
		Assert.Equal("1 days", Util.ToRemainTimeString(new TimeSpan(1, 5, 0, 0)));
		Assert.Equal("1 hours", Util.ToRemainTimeString(3700));
		Assert.Equal("2 min", Util.ToRemainTimeString(125));
		Assert.Equal("59 sec", Util.ToRemainTimeString(59));
		Assert.Equal("", Util.RemainTimeCheckTimer(DateTime.Now.AddHours(-2), 1));
		// Three hours from now minus the few milliseconds already elapsed truncates to "2 hours";
		// a deadline two hours past gives an empty string.
		Assert.Equal("2 hours", Util.RemainTimeCheckTimer(DateTime.Now, 3));

		PlayerInfo.Instance.m_StaminaMax = 5;
		PlayerInfo.Instance.m_Stamina = 5;
		Assert.Equal("MAX", Util.StaminaLabelToString(30));
		PlayerInfo.Instance.m_Stamina = 7;
		// Stamina above its maximum shows the surplus: 7 against 5 gives "+2", and raising the
		// maximum to 6 gives "+1".
		Assert.Equal("+2", Util.StaminaLabelToString(30));
		PlayerInfo.Instance.m_StaminaMax = 6;
		Assert.Equal("+1", Util.StaminaLabelToString(30));
		PlayerInfo.Instance.m_Stamina = 3;
		// Below the maximum the seconds argument is shown as minutes and seconds, so 125 becomes
		// "2:05".
		Assert.Equal("2:05", Util.StaminaLabelToString(125));
	}

	[Fact]
	public void DrawGauge_DrawsABlackBorderAndAYellowBar()
	{
		GUI.boxes.Clear();
		Util.DrawGauge(10f, 20f, 100f, 10f, 0.5f);
		Assert.Equal(new Rect(10f, 20f, 100f, 10f), GUI.boxes[0].Key);
		Assert.Equal(Color.black, GUI.boxes[0].Value);
		// The bar is inset by one unit on each side: width (100 - 2) * 0.5 = 49 and height 10 - 2
		// = 8.
		Assert.Equal(new Rect(11f, 21f, 49f, 8f), GUI.boxes[1].Key);
		Assert.Equal(Color.yellow, GUI.boxes[1].Value);
		Assert.Same(Util.whiteTexture, GUI.skin.box.normal.background);
	}

	[Fact]
	public void Convert_MapsThroughTheViewportToTheUICamera_AndFlipsYForGUI()
	{
		PlayerLoop.Clear();
		Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
		Camera.main.transform.position = new Vector3(0f, 0f, -10f);
		UICamera.mainCamera = new GameObject("UI Camera").AddComponent<Camera>();
		UICamera.mainCamera.transform.position = new Vector3(100f, 0f, 0f);
		UICamera.mainCamera.orthographicSize = 1f;

		Vector3 ui = Util.Convert3DToNGUI(new Vector3(0f, 5f, 0f), 2f);
		// The point lands at the UI camera's x, at y 1 because the orthographic size is 1, and at
		// the requested depth 2.
		Assert.Equal(new Vector3(100f, 1f, 2f), ui);
		Vector2 gui = Util.ConvertNGUIToGUI(ui);
		Assert.Equal(640f, gui.x, 3);
		// GUI y grows downward, so the top of the UI view maps to y 0.
		Assert.Equal(0f, gui.y, 3);
	}

	[Fact]
	public void Helpers()
	{
		Assert.True(Util.Inbounds(5, 5, 10) && Util.Inbounds(10, 5, 10) && !Util.Inbounds(11, 5, 10));
		Assert.True(Util.Inbounds(0.5f, 0f, 1f) && !Util.Inbounds(-0.1f, 0f, 1f));
		Assert.Equal(3, Util.Abs(-3));
		Assert.Equal(2.5f, Util.Abs(-2.5f));
		Assert.Equal(1f, Util.GetVector(0f).y, 3);
		Assert.Equal(1f, Util.GetVector(90f).x, 3);
		Assert.Equal(new[] { 0.25f, 0.5f, 0.75f }, new[] { 5f, 10f, 15f }.Select(value => Util.GetPercent(0f, 20f, 10f, value)));
		Assert.Equal(0f, Util.GetDivideValue(1f, 0f));
		Assert.Equal(0.5f, Util.GetDivideValue(1f, 2f));
		Assert.True(Enumerable.Range(0, 100).All(i => Util.CheckProbability(100f) && !Util.CheckProbability(-1f)));
		// The surrounding quotes are dropped and the parts are split on the comma and trimmed.
		Assert.Equal(new[] { "a", "b" }, Util.SplitForParsing("\"a, b\""));

		PlayerLoop.Clear();
		GameObject parent = new GameObject("parent");
		GameObject child = new GameObject("child");
		child.transform.parent = parent.transform;
		Util.SwitchUI(null, child, true);
		Assert.False(child.activeSelf);
		Util.SetAllVisible(parent.transform, true);
		Assert.True(child.activeSelf && parent.activeSelf);
		Util.SetAllVisible(parent.transform, false);
		Assert.True(parent.activeSelf && !child.activeSelf);

		PlayerLoop.Step(0.1f);
		Assert.Equal(0.1f, Util.SafeRealTime());
		Time.timeScale = 0f;
		// A zero time scale makes the helper return 0 instead of the elapsed 0.1.
		Assert.Equal(0f, Util.SafeRealTime());
		Time.timeScale = 1f;

		TextWriter console = Console.Out;
		TextWriter errors = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// Both streams are captured because the log and the failed assertion may write to either;
		// they are restored before asserting so a failure reports to the real console.
		Console.SetError(log);
		PlayerInfo.Instance.m_UserCode = 0;
		Util.DebugLog("hidden");
		PlayerInfo.Instance.m_UserCode = 7;
		Util.DebugLog("shown");
		DebugUtils.Assert(true);
		DebugUtils.Assert(false);
		Console.SetOut(console);
		Console.SetError(errors);
		// Carriage returns are removed so the expected text matches on platforms that write CRLF.
		Assert.Equal("shown\nAssertion failed.\n", log.ToString().Replace("\r", ""));
	}

	[Fact]
	public void AndroidUtil_GivesTheCurrentActivity_FetchedOnce()
	{
		Assert.NotNull(AndroidUtil.Activity);
		// Repeated reads return the same instance.
		Assert.Same(AndroidUtil.Activity, AndroidUtil.Activity);
	}
}
