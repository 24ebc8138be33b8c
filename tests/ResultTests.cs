/*
 * Opens the result screen on inputs read from result.json, steps frames of ResultScene.Frame and
 * checks which panel shows, the reward boxes, the grade reward slots, the counted totals and the
 * training gauge. Open resets shared state, builds and opens the scene, then runs one frame, so
 * every Start has run before any assert. The assembly attribute below turns off parallel runs for
 * every test class, because the stubs keep objects, coroutines and time in static members that all
 * tests share.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The result screen, built and driven through the example's scene.
/// </summary>
public class ResultTests
{
	// The sample: stage 1 (grade rewards at 2, 4 and 6 clears, base 151 money and 71 experience),
	// won with 4 clears, score 12345, grade rewards of 1000 money, 30 experience and item 2002.
	internal static ResultInput Sample()
	{
		// The tests change the returned input freely and call Sample again whenever they need the
		// unchanged one.
		return ResultScene.Load("result.json");
	}

	internal static ResultScene Open(ResultInput input)
	{
		// The survival flag lives on a shared singleton that one test sets to true, so it is
		// cleared before each build.
		TutorialUICustom.Instance.m_bSuvival = false;
		ResultScene scene = ResultScene.Build(input);
		scene.Open(input);
		// The stub sends Start only from Step, so one frame is needed before the first
		// Update-driven state can be checked.
		PlayerLoop.Step(ResultScene.Frame);
		return scene;
	}

	static void RunUntil(Func<bool> done)
	{
		// The loop is capped at 1000 frames, and the assert after it turns a condition that is
		// never met into a failure instead of a hang.
		for (int i = 0; i < 1000 && !done(); ++i)
		{
			PlayerLoop.Step(ResultScene.Frame);
		}
		Assert.True(done());
	}

	static string[] Panels(ResultScene scene)
	{
		// The stub's Transform enumerates a copy of its children through the non-generic
		// IEnumerable, hence Cast; only direct children that are themselves active count, in child
		// order.
		return scene.m_Control.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name).ToArray();
	}

	/// <summary>
	/// In the sample, 4 clears is one of the reward steps (2, 4, 6) and 7 is not, so only a mode-0
	/// win at 4 shows Selecttreasure; a loss, mode 1 or 7 clears go straight to FailStage.
	/// </summary>
	[Theory]
	[InlineData(0, true, 4, "Selecttreasure")]
	[InlineData(0, false, 4, "FailStage")]
	[InlineData(1, true, 4, "FailStage")]
	[InlineData(0, true, 7, "FailStage")]
	public void ResultControl_ShowsTheRewardBoxOnlyForAWinWithAClearRewardDue(int mode, bool win, int clearCount, string panel)
	{
		ResultInput input = Sample();
		input.gameMode = mode;
		input.win = win;
		input.clearCount = clearCount;
		Assert.Equal(new[] { panel }, Panels(Open(input)));
	}

	[Fact]
	public void ResultControl_OkButtonsGoOnToTheGradeRewardsWhenThereAreAny_ThenTheSummary()
	{
		ResultScene scene = Open(Sample());
		scene.m_Control.RewardBoxResultOK();
		Assert.Equal(new[] { "ClearLevelReward" }, Panels(scene));
		scene.m_Control.LevelRewardResultOK();
		Assert.Equal(new[] { "FailStage" }, Panels(scene));

		ResultInput input = Sample();
		// With no grade rewards, the reward box OK skips ClearLevelReward and goes straight to the
		// summary.
		input.packet.gradeReward = new CustomNetwork.GameResultGradeReward[0];
		scene = Open(input);
		scene.m_Control.RewardBoxResultOK();
		Assert.Equal(new[] { "FailStage" }, Panels(scene));
	}

	[Fact]
	public void RewardBox_OpensEarnedBoxesAtOnce_TheNewOneAfterTheBar()
	{
		UIPanel_RewardBox box = Open(Sample()).m_RewardBox;
		// With 4 clears, box 0 (clear 2) is already open, box 1 (clear 4) opens only after the bar
		// fills, and box 2 (clear 6) shows its unopened background.
		Assert.True(box.m_ItemList[0].m_Result.activeSelf);
		Assert.False(box.m_ItemList[1].m_Result.activeSelf);
		Assert.True(box.m_ItemList[2].m_OpenBG.activeSelf);
		Assert.Equal(0.375f, box.rewardProcess.fillAmount);
		Assert.Equal(new[] { "Clear 2", "Clear 4", "Clear 6" }, box.rewardTexts.Select(text => text.text));
		Assert.Equal(new[] { true, false, false }, box.rewardIcons.Select(icon => icon.activeSelf));
		Assert.False(box.m_TouchText.activeSelf);

		// During these frames the bar climbs from 0.375 to 0.5, box 1 opens with its icon
		// animating, and then the touch text appears.
		RunUntil(() => box.m_TouchText.activeSelf);
		Assert.Equal(0.5f, box.rewardProcess.fillAmount);
		Assert.True(box.m_ItemList[1].m_Result.activeSelf);
		Assert.False(box.m_ItemList[2].m_Result.activeSelf);
		Assert.Equal(new[] { true, true, false }, box.rewardIcons.Select(icon => icon.activeSelf));
		Assert.True(box.rewardIcons[1].animation.isPlaying);

		// Opening the present does not bring back the select text, and the touch text stays shown.
		box.OpenPreasent();
		Assert.False(box.m_SelectText.activeSelf);
		Assert.True(box.m_TouchText.activeSelf);
	}

	[Fact]
	public void RewardBoxResult_ShowsTheFirstGradeReward_AndRefreshesTheItemsOwnType()
	{
		UIPanel_RewardBoxResult item = Open(Sample()).m_RewardBox.m_ItemList[1];
		item.Open();
		Assert.Equal("Icon_Money", item.m_ItemIcon.spriteName);
		Assert.Equal("1000", item.m_ItemAmount.text);
		// The first grade reward is money, which asks for no atlas refresh.
		Assert.Empty(PlayerInfo.Instance.m_RefreshTypes);

		ResultInput input = Sample();
		// Keeping only the third reward (item 2002) makes it the first one shown, and refreshes
		// the Stance atlas type.
		input.packet.gradeReward = new[] { input.packet.gradeReward[2] };
		item = Open(input).m_RewardBox.m_ItemList[1];
		item.Open();
		Assert.Equal("Icon_Item_2002", item.m_ItemIcon.spriteName);
		Assert.Equal(new[] { UIAtlasManager.eType.Stance }, PlayerInfo.Instance.m_RefreshTypes);
	}

	[Theory]
	[InlineData(1, new[] { -70f })]
	[InlineData(2, new[] { -140f, 0f })]
	[InlineData(3, new[] { -210f, -70f, 70f })]
	public void ClearLevel_LaysOutASlotForEachGradeReward(int count, float[] positions)
	{
		ResultInput input = Sample();
		input.packet.gradeReward = input.packet.gradeReward.Take(count).ToArray();
		ResultScene scene = Open(input);
		scene.m_Control.RewardBoxResultOK();
		UISlot[] slots = scene.m_ClearLevel.LevelSlot.Where(slot => slot.gameObject.activeSelf).ToArray();
		Assert.Equal(positions, slots.Select(slot => slot.transform.localPosition.x));
		Assert.Equal("Icon_Money", scene.m_ClearLevel.LevelSlot_Icon[0].spriteName);
		Assert.Equal("1000", scene.m_ClearLevel.LevelSlot_Amount[0].text);
		// Only the three-reward case has the experience and item slots to check.
		if (count == 3)
		{
			Assert.Equal("Icon_Exp", scene.m_ClearLevel.LevelSlot_Icon[1].spriteName);
			Assert.Equal("Icon_Item_2002", scene.m_ClearLevel.LevelSlot_Icon[2].spriteName);
			Assert.Equal(new[] { UIAtlasManager.eType.Stance }, PlayerInfo.Instance.m_RefreshTypes);
		}
	}

	[Fact]
	public void Result_CountsUpTheScore_ThenShowsTheTakings_AndOkClosesTheScreen()
	{
		ResultInput input = Sample();
		// At 7 clears no reward box is due, so the summary is what shows.
		input.clearCount = 7;
		ResultScene scene = Open(input);
		UIPanel_Result result = scene.m_Result;
		Assert.Equal("10%", result.m_LevelBonusEXP_Label.text);
		Assert.True(result.m_ClearMark.activeSelf);
		Assert.False(result.m_FailMark.activeSelf);
		Assert.Equal("panel_cleareffect", result.m_ClearTitle.animation.clip);
		Assert.Equal("StarEffect2", result.m_ClearAni.animation.clip);
		// The score label starts below its final value and counts up over the following frames.
		Assert.NotEqual("12,345", result.m_GameScore_Label.text);
		Assert.False(result.m_ResultOKBtn.activeSelf);

		// The OK button appears only after every total has been shown, so reaching it means the
		// counts are finished.
		RunUntil(() => result.m_ResultOKBtn.activeSelf);
		Assert.Equal("12,345", result.m_GameScore_Label.text);
		Assert.Equal("1,451", result.m_GameMoney_Label.text);
		Assert.Equal("221", result.m_GameExp_Label.text);
		Assert.Equal("30", result.m_LevelExp_Label.text);
		Assert.Equal("X 1.2", result.m_MoneyResult_Label.text);
		Assert.Equal(new[] { true, true, false }, result.m_MoneyResult.Select(deco => deco.activeSelf));
		// Of the two in-game missions, only the first is achieved with this input.
		Assert.Equal(new[] { true, false }, MissionManager.Instance.m_InGameMissions.Select(mission => mission.achieved));

		// OK closes the control panel and sets the manager's transition value to 0.
		result.Result_OK();
		Assert.False(scene.m_Control.gameObject.activeSelf);
		Assert.Equal(0f, GameManager.Instance.m_fTranValue);
	}

	[Fact]
	public void Result_AFailHalvesTheBaseTakings_AndSurvivalShowsItsOwnVariant()
	{
		ResultInput input = Sample();
		input.win = false;
		// A loss with lifeFactor 1 gives 375 money and 155 experience, against the 1,451 and 221
		// of the seven-clear win above.
		input.lifeFactor = 1f;
		UIPanel_Result result = Open(input).m_Result;
		RunUntil(() => result.m_ResultOKBtn.activeSelf);
		Assert.Equal("375", result.m_GameMoney_Label.text);
		Assert.Equal("155", result.m_GameExp_Label.text);
		Assert.True(result.m_FailMark.activeSelf);
		Assert.False(result.m_ClearAni.activeSelf);
		Assert.Equal("panel_faileffect", result.m_FailTitle.animation.clip);

		input.gameMode = 1;
		ResultScene scene = Open(input);
		result = scene.m_Result;
		// Set after Open, since Open clears the flag; it must be set before the count-up frames
		// run, which is where survival is shown.
		TutorialUICustom.Instance.m_bSuvival = true;
		RunUntil(() => result.m_ResultOKBtn.activeSelf);
		// Survival mode shows 300 money and no experience, with its own deco and event marks, and
		// hides the money total.
		Assert.Equal("300", result.m_GameMoney_Label.text);
		Assert.Equal("0", result.m_GameExp_Label.text);
		Assert.True(result.m_Title_SuvivalDeco.activeSelf);
		Assert.True(result.m_ClearMark.activeSelf);
		Assert.True(result.m_EventSurvivalMode.activeSelf);
		Assert.False(result.m_MoneyResult_Total.activeSelf);
	}

	[Fact]
	public void TrainingGauge_ClimbsFromTheStarBeforeThisGamesGain()
	{
		ResultInput input = Sample();
		input.clearCount = 7;
		ResultScene scene = Open(input);
		// Find takes a path below the scene, with parts separated by '/'.
		UILabel star = scene.Find<UILabel>("KungFuSkillGague/32_Sprite_StarBG/33_Label_KungFuSkillDigit");
		UILabel digit = scene.Find<UILabel>("KungFuSkillGague/30_Sprite_KungFuSkillGagueBG/32_Label_KungFuSkillGagueDigit");
		// The star starts at 1; the gauge then fills through this game's gain until it reads
		// 20.00% at star 2, with a fill of 0.2.
		Assert.Equal("1", star.text);
		Assert.NotEqual("20.00%", digit.text);

		RunUntil(() => digit.text == "20.00%");
		Assert.Equal("2", star.text);
		Assert.Equal("03_ML_Up_Num_01", scene.Find<UISprite>("KungFuSkillGague/32_Sprite_StarBG").spriteName);
		Assert.Equal(0.2f, scene.Find<UISprite>("KungFuSkillGague/30_Sprite_KungFuSkillGagueBG/31_Sprite_KungFuSkillGague").fillAmount, 3);

		// With nothing gained, the gauge shows its final value on the first frame.
		input.trainGained = 0;
		Assert.Equal("20.00%", Open(input).Find<UILabel>("KungFuSkillGague/30_Sprite_KungFuSkillGagueBG/32_Label_KungFuSkillGagueDigit").text);

		input.gameMode = 1;
		// In mode 1 with a training value of 320, the gauge opens at 10.00% and shows the star
		// sprite numbered 02.
		input.trainValue = 320;
		scene = Open(input);
		Assert.Equal("10.00%", scene.Find<UILabel>("KungFuSkillGague/30_Sprite_KungFuSkillGagueBG/32_Label_KungFuSkillGagueDigit").text);
		Assert.Equal("03_ML_Up_Num_02", scene.Find<UISprite>("KungFuSkillGague/32_Sprite_StarBG").spriteName);
	}
}
