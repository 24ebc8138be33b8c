// The start's result scene: builds what the result screen's scene and prefabs would hold, sets the state that play and the server leave behind, and presses the buttons a player presses.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Serialization;

public class ResultScene
{
	public const float Frame = 1f / 30f;

	/// <summary>
	/// Paths below TrainStanceResult that BuildResult gives one UILabel each; Node makes the nodes
	/// along them, and Run reads the gauge digit through the ninth path.
	/// </summary>
	static readonly string[] m_TrainLabels =
	{
		"Score/08_Sprite_ScoreBG/09_Label_TotalScore",
		"Score/08_Sprite_ScoreBG/LevelBonus/09_Label_LevelBonusDigit",
		"GameMoney/13_Sprite_ObtainedSilver/12_Label_ObtainedSilverDigit",
		"GameMoney/13_Sprite_PresentReward/14_Label_PresentRewardDigit",
		"GameMoney/FistReward/14_Label_FistRewardDigit",
		"Exp/13_Sprite_ObtainedExp/12_Label_ExpDigit",
		"Exp/13_Sprite_PresentReward/14_Label_PresentRewardDigit",
		"Exp/13_Sprite_StarReward/14_Label_StarRewardDigit",
		"KungFuSkillGague/30_Sprite_KungFuSkillGagueBG/32_Label_KungFuSkillGagueDigit",
		"KungFuSkillGague/32_Sprite_StarBG/33_Label_KungFuSkillDigit",
	};

	/// <summary>
	/// Paths given a UISprite each after the labels are added; some are nodes already made along a
	/// label's path, such as 30_Sprite_KungFuSkillGagueBG, so the sprite goes on that same object.
	/// </summary>
	static readonly string[] m_TrainSprites =
	{
		"GameMoney/FistReward/13_Sprite_FistReward_1",
		"GameMoney/FistReward/13_Sprite_FistReward_2",
		"GameMoney/FistReward/13_Sprite_FistReward_3",
		"KungFuSkillGague/30_Sprite_KungFuSkillGagueBG",
		"KungFuSkillGague/30_Sprite_KungFuSkillGagueBG/31_Sprite_KungFuSkillGague",
		"KungFuSkillGague/32_Sprite_StarBG",
	};

	public GameObject m_Root;
	public UILabel m_Version;
	public UIRankClass m_Rank;
	public UIPanel_ResultControl m_Control;
	public UIPanel_RewardBox m_RewardBox;
	public UIPanel_Reward_ClearLevel m_ClearLevel;
	public UIPanel_Result m_Result;
	/// <summary>
	/// The TrainStanceResult node, the root that Find searches.
	/// </summary>
	public Transform m_Train;

	/// <summary>
	/// Newtonsoft fills only the keys present in the file, so missing ones keep ResultInput's
	/// initial values: lifeFactor 1, level 1, an empty scoreMissions and a null packet.
	/// </summary>
	public static ResultInput Load(string path)
	{
		return UnitySerializer.JSONDeserialize<ResultInput>(File.ReadAllText(path));
	}

	/// <summary>
	/// A new scene with the result screen closed; its first frame has run.
	/// </summary>
	public static ResultScene Build(ResultInput input)
	{
		// The static state is reset and filled before any object is made, so it is already in
		// place when the first frame steps at the end of Build.
		PlayerLoop.Clear();
		SetState(input);

		ResultScene scene = new ResultScene();
		Transform root = new GameObject("UI Root").transform;
		// The root stays inactive while the tree is wired, so no component is enabled with unset
		// references; it is activated only after every field is set, and one step then runs.
		root.gameObject.SetActive(false);
		scene.m_Root = root.gameObject;

		Add<LocalizeInitializer>(root, "Localize");
		scene.m_Version = Add<UILabel>(root, "Version");
		// Node finds the existing Version child, so VersionManager goes on the same object as the
		// label it is given.
		Add<VersionManager>(root, "Version").m_Text = scene.m_Version;
		scene.m_Rank = Add<UIRankClass>(root, "League");
		scene.m_Rank.m_LabelLastLeague = Add<UILabel>(root, "League/LastLeague");
		scene.m_Rank.m_LabelCurLeague = Add<UILabel>(root, "League/CurLeague");
		// Hidden here; Open calls Show on it only when the league changed.
		scene.m_Rank.gameObject.SetActive(false);

		Transform control = Node(root, "ResultControl");
		// Inactive until Open; Run keeps stepping only while it is active, so the screen closing
		// ends the loop.
		control.gameObject.SetActive(false);
		scene.m_Control = control.gameObject.AddComponent<UIPanel_ResultControl>();
		scene.m_Control.m_GameResultPacket = input.packet;
		scene.m_RewardBox = BuildRewardBox(control);
		scene.m_ClearLevel = BuildClearLevel(control);
		scene.m_Result = BuildResult(control);
		scene.m_Control.m_Selecttreasure = scene.m_RewardBox.gameObject;
		scene.m_Control.m_ClearLevelReward = scene.m_ClearLevel.gameObject;
		scene.m_Control.m_FailStage = scene.m_Result.gameObject;
		// m_TrainStanceResult is set inside BuildResult, so this line must follow that call.
		scene.m_Train = scene.m_Result.m_TrainStanceResult.transform;

		root.gameObject.SetActive(true);
		PlayerLoop.Step(Frame);
		return scene;
	}

	/// <summary>
	/// The league display when the league changed, then the result screen.
	/// </summary>
	public void Open(ResultInput input)
	{
		// For example, lastLeague 3 and league 2 call Show(3, true); equal values skip the league
		// display.
		if (input.lastLeague != input.league)
		{
			m_Rank.Show(input.lastLeague, input.lastLeague > input.league);
		}
		m_Control.gameObject.SetActive(true);
	}

	/// <summary>
	/// Opens the screen, runs frames and presses each panel's button when it shows, printing what
	/// the screen shows after each step.
	/// </summary>
	public static void Run(ResultInput input, TextWriter log)
	{
		ResultScene scene = Build(input);
		scene.Open(input);
		scene.Print(log, 0, "result screen opens (language " + Localization.language + ")", scene.m_Root.transform);

		string gauge = null;
		// At most 3000 steps, which is 100 seconds at Frame; the loop ends earlier once the
		// control is deactivated.
		for (int frame = 1; frame <= 3000 && scene.m_Control.gameObject.activeSelf; ++frame)
		{
			PlayerLoop.Step(Frame);
			// Only one panel is handled per step, the first match in this order; the reward box
			// waits for its touch text before the box is opened and confirmed.
			if (scene.m_RewardBox.gameObject.activeSelf && scene.m_RewardBox.m_TouchText.activeSelf)
			{
				scene.Print(log, frame, "reward boxes shown", scene.m_RewardBox.transform);
				scene.m_RewardBox.OpenPreasent();
				scene.Print(log, frame, "box touched", scene.m_RewardBox.transform);
				scene.m_Control.RewardBoxResultOK();
			}
			else if (scene.m_ClearLevel.gameObject.activeSelf)
			{
				scene.Print(log, frame, "clear level rewards shown", scene.m_ClearLevel.transform);
				scene.m_Control.LevelRewardResultOK();
			}
			else if (scene.m_Result.gameObject.activeSelf && scene.m_Result.m_ResultOKBtn.activeSelf)
			{
				// OK is pressed only when the gauge digit reads the same on two steps in a row,
				// for example "40.00%" and then "40.00%".
				string shown = scene.Find<UILabel>("KungFuSkillGague/30_Sprite_KungFuSkillGagueBG/32_Label_KungFuSkillGagueDigit").text;
				if (shown == gauge)
				{
					scene.Print(log, frame, "results counted", scene.m_Result.transform);
					scene.m_Result.Result_OK();
					log.WriteLine("frame " + frame + ": OK pressed, result screen " + (scene.m_Control.gameObject.activeSelf ? "open" : "closed"));
				}
				gauge = shown;
			}
		}
		// Printed once the loop ends, with each mission's achieved flag as it stands then.
		foreach (MissionManager.InGameMission mission in MissionManager.Instance.m_InGameMissions)
		{
			log.WriteLine("mission " + mission.type + " " + mission.goal + ": " + (mission.achieved ? "achieved" : "not achieved"));
		}
	}

	/// <summary>
	/// A widget of the training result hierarchy, by its path.
	/// </summary>
	public T Find<T>(string path) where T : Component
	{
		// The path is relative to m_Train, in the same form as the entries of m_TrainLabels and
		// m_TrainSprites.
		return m_Train.FindChild(path).GetComponent<T>();
	}

	/// <summary>
	/// Copies the input into the static singletons and replaces the stance and mission lists, so
	/// those two lists hold nothing from an earlier Build.
	/// </summary>
	static void SetState(ResultInput input)
	{
		GameMode.GameModeSet = input.gameMode;
		GameMode.IsHard = input.hard;
		Config.Instance.wave = input.stage;
		GameManager.Instance.GameWin = input.win;
		GameManager.Instance.m_fTranValue = input.trainGained;
		RewardManager.Instance.RewardScore = input.score;
		RewardManager.Instance.RewardMoney = input.money;
		RewardManager.Instance.RewardExp = input.exp;
		RewardManager.Instance.RewardLifeFactor = input.lifeFactor;

		PlayerInfo player = PlayerInfo.Instance;
		List<PlayerInfo.ClearStageInfo> clears = input.hard ? player.m_HardClearStages : player.m_ClearStages;
		// Pads the chosen clear list with empty records until index stage exists; for example,
		// stage 4 on an empty list adds five. PlayerInfo.GetCurrentClearStageInfo indexes this
		// list by Config.Instance.wave, which is set to the same stage above.
		while (clears.Count <= input.stage)
		{
			clears.Add(new PlayerInfo.ClearStageInfo());
		}
		clears[input.stage].clearCount = input.clearCount;
		player.m_Level = input.level;
		player.m_LeagueGrade = input.league;
		player.m_EquipedStance = 0;
		// Emptied so that only the types marked through RefreshInfo after this point remain.
		player.m_RefreshTypes.Clear();

		ItemManager.m_Stances = new List<Item>();
		if (input.stance != null)
		{
			// The stance key must be present in GameInfo.m_ItemTable, or the dictionary indexer
			// throws KeyNotFoundException.
			Item stance = new Item { m_Info = GameInfo.m_ItemTable[input.stance] };
			stance.m_UserInfo.trainValue = input.trainValue;
			ItemManager.m_Stances.Add(stance);
		}

		MissionManager.Instance.m_InGameMissions = new List<MissionManager.InGameMission>();
		foreach (int goal in input.scoreMissions)
		{
			// One Score mission per goal, each starting not achieved;
			// MissionManager.CheckInGameMission marks those whose goal
			// RewardManager.Instance.RewardScore reaches.
			MissionManager.Instance.m_InGameMissions.Add(new MissionManager.InGameMission { type = MissionManager.eMissionType2.Score, goal = goal });
		}
	}

	/// <summary>
	/// Three boxes, Box1 to Box3, each with its icon, amount and result nodes; RewardIcon and
	/// RewardText are siblings of the boxes, not children, and the three arrays are sized to the
	/// loop's count.
	/// </summary>
	static UIPanel_RewardBox BuildRewardBox(Transform control)
	{
		UIPanel_RewardBox box = Add<UIPanel_RewardBox>(control, "Selecttreasure");
		Transform node = box.transform;
		box.m_ItemList = new UIPanel_RewardBoxResult[3];
		box.rewardIcons = new GameObject[3];
		box.rewardTexts = new UILabel[3];
		for (int i = 0; i < 3; ++i)
		{
			string name = "Box" + (i + 1);
			UIPanel_RewardBoxResult item = box.m_ItemList[i] = Add<UIPanel_RewardBoxResult>(node, name);
			item.m_ItemIcon = Add<UISprite>(node, name + "/ItemIcon");
			item.m_ItemAmount = Add<UILabel>(node, name + "/ItemAmount");
			item.m_Result = Node(node, name + "/Result").gameObject;
			item.m_ResultEffect = Node(node, name + "/ResultEffect").gameObject;
			item.m_OpenBG = Node(node, name + "/OpenBG").gameObject;
			box.rewardIcons[i] = Add<Animation>(node, "RewardIcon" + (i + 1)).gameObject;
			box.rewardTexts[i] = Add<UILabel>(node, "RewardText" + (i + 1));
		}
		box.rewardProcess = Add<UISprite>(node, "RewardProcess");
		box.m_SelectText = Node(node, "SelectText").gameObject;
		box.m_TouchText = Node(node, "TouchText").gameObject;
		return box;
	}

	static UIPanel_Reward_ClearLevel BuildClearLevel(Transform control)
	{
		UIPanel_Reward_ClearLevel level = Add<UIPanel_Reward_ClearLevel>(control, "ClearLevelReward");
		level.LevelSlot = new UISlot[3];
		level.LevelSlot_Icon = new UISprite[3];
		level.LevelSlot_IconFrame = new UISprite[3];
		level.LevelSlot_Amount = new UILabel[3];
		for (int i = 0; i < 3; ++i)
		{
			string name = "Slot" + (i + 1);
			level.LevelSlot[i] = Add<UISlot>(level.transform, name);
			// The slot's m_Icon and LevelSlot_Icon hold the same sprite, so UISlot.Set changes
			// what LevelSlot_Icon shows.
			level.LevelSlot[i].m_Icon = level.LevelSlot_Icon[i] = Add<UISprite>(level.transform, name + "/Icon");
			level.LevelSlot_IconFrame[i] = Add<UISprite>(level.transform, name + "/IconFrame");
			level.LevelSlot_Amount[i] = Add<UILabel>(level.transform, name + "/Amount");
		}
		return level;
	}

	static UIPanel_Result BuildResult(Transform control)
	{
		UIPanel_Result result = Add<UIPanel_Result>(control, "FailStage");
		Transform node = result.transform;
		result.m_ClearMark = Node(node, "ClearMark").gameObject;
		result.m_FailMark = Node(node, "FailMark").gameObject;
		result.m_ClearTitle = Add<Animation>(node, "ClearTitle").gameObject;
		result.m_FailTitle = Add<Animation>(node, "FailTitle").gameObject;
		result.m_ClearAni = Add<Animation>(node, "ClearAni").gameObject;
		result.m_Title_SuvivalDeco = Node(node, "SuvivalDeco").gameObject;
		result.m_SetActiveTrain = Node(node, "SetActiveTrain").gameObject;
		result.m_SetActiveTrain_Later = Node(node, "SetActiveTrain_Later").gameObject;
		result.m_MoneyResult = new GameObject[3];
		Node(node, "SetActiveTrain/05_Sprite_ResultBG/Button_OK");

		Transform train = Node(node, "SetActiveTrain/TrainStanceResult");
		result.m_TrainStanceResult = train.gameObject;
		foreach (string path in m_TrainLabels)
		{
			Add<UILabel>(train, path);
		}
		foreach (string path in m_TrainSprites)
		{
			Add<UISprite>(train, path);
		}
		Node(train, "Event_StageMode");
		Node(train, "Event_SurvivalMode");
		// These reuse nodes made along the m_TrainLabels paths, so the digit labels are children
		// of the objects stored here.
		result.m_BoxMoney = Node(train, "GameMoney/13_Sprite_PresentReward").gameObject;
		result.m_BoxExp = Node(train, "Exp/13_Sprite_PresentReward").gameObject;
		result.m_LevelExp = Node(train, "Exp/13_Sprite_StarReward").gameObject;
		return result;
	}

	/// <summary>
	/// The node at path under parent, made where it is missing.
	/// </summary>
	static Transform Node(Transform parent, string path)
	{
		foreach (string name in path.Split('/'))
		{
			Transform child = parent.FindChild(name);
			if (child == null)
			{
				child = new GameObject(name).transform;
				child.parent = parent;
			}
			parent = child;
		}
		return parent;
	}

	static T Add<T>(Transform parent, string path) where T : Component, new()
	{
		// Adds a new component on every call, even when the node already has one of that type.
		return Node(parent, path).gameObject.AddComponent<T>();
	}

	void Print(TextWriter log, int frame, string title, Transform panel)
	{
		log.WriteLine("frame " + frame + ": " + title);
		PrintChildren(log, panel, "  ");
	}

	/// <summary>
	/// Depth-first, with two more spaces per level; a child that is inactive in the hierarchy is
	/// skipped along with its whole subtree, and an animation is listed only while it plays.
	/// </summary>
	static void PrintChildren(TextWriter log, Transform node, string indent)
	{
		foreach (Transform child in node)
		{
			if (!child.gameObject.activeInHierarchy)
			{
				continue;
			}
			List<string> shown = new List<string>();
			UILabel label = child.GetComponent<UILabel>();
			UISprite sprite = child.GetComponent<UISprite>();
			Animation animation = child.GetComponent<Animation>();
			if (label != null)
			{
				shown.Add("\"" + label.text + "\"");
			}
			if (sprite != null)
			{
				shown.Add("sprite \"" + sprite.spriteName + "\" fill " + sprite.fillAmount.ToString("0.00"));
			}
			if (animation != null && animation.isPlaying)
			{
				shown.Add("plays " + (animation.clip ?? "its clip"));
			}
			log.WriteLine(indent + child.gameObject.name + (shown.Count > 0 ? ": " + string.Join(", ", shown) : ""));
			PrintChildren(log, child, indent + "  ");
		}
	}
}
