/*
 * Checks how the language is chosen and how text is looked up: the result scene takes the language
 * from LANG through the stub's Application.systemLanguage, and Locale.Get formats text in the
 * current Localization.language.
 */
using System;
using System.Linq;
using Xunit;

public class LocalizationTests
{
	[Fact]
	public void LocalizeInitializer_TakesTheMachinesLanguage_EnglishForAnyOther()
	{
		string lang = Environment.GetEnvironmentVariable("LANG");
		try
		{
			// ja_JP.UTF-8 is cut at '_' and '.' to ja, which the stub maps to Japanese; sv has no
			// entry, so the result is Unknown and English is expected.
			Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
			ResultScene scene = ResultTests.Open(ResultTests.Sample());
			Assert.Equal("Japanese", Localization.language);
			Assert.Equal(new[] { "2回クリア", "4回クリア", "6回クリア" }, scene.m_RewardBox.rewardTexts.Select(text => text.text));

			Environment.SetEnvironmentVariable("LANG", "sv_SE.UTF-8");
			ResultTests.Open(ResultTests.Sample());
			Assert.Equal("English", Localization.language);
		}
		finally
		{
			// LANG belongs to the whole process, so it is restored even when an assert fails.
			Environment.SetEnvironmentVariable("LANG", lang);
		}
	}

	[Fact]
	public void LocaleGet_FillsTheLocalizedFormat_AndAMissingKeyGivesTheKey()
	{
		Localization.language = "German";
		// German fills 3 into the ~xDay format, while a key with no entry comes back as the key
		// itself.
		Assert.Equal("3 Tage", Locale.Get("~xDay", 3));
		Assert.Equal("~NoSuchKey", Locale.Get("~NoSuchKey"));
	}

	[Fact]
	public void VersionManager_ShowsTheBuildInfo()
	{
		Assert.Equal("Ver 5.4.0", ResultTests.Open(ResultTests.Sample()).m_Version.text);
	}

	[Fact]
	public void UIRankClass_ShowsTheLastAndCurrentLeague_WhenTheLeagueChanged()
	{
		ResultScene scene = ResultTests.Open(ResultTests.Sample());
		Assert.True(scene.m_Rank.gameObject.activeSelf);
		Assert.Equal("Bronze League", scene.m_Rank.m_LabelLastLeague.text);
		Assert.Equal("Silver League", scene.m_Rank.m_LabelCurLeague.text);

		ResultInput input = ResultTests.Sample();
		// With the same league before and after, the rank panel stays inactive.
		input.lastLeague = input.league;
		Assert.False(ResultTests.Open(input).m_Rank.gameObject.activeSelf);
	}
}
