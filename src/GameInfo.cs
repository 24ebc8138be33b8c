using UnityEngine;
using System.Collections.Generic;
using Serialization;

/// <summary>
/// The game's tables, loaded from the text assets of the same name on first use.
/// </summary>
public static class GameInfo
{
	//// 4.4 이후 무병치유 표시
	public static float ClientVersion = 5.4f;

	public class RankRewardInfo
	{
		public int index;
		public string name;
	}

	public class ItemInfo
	{
		public string index;
		//// "Mystique", "Stance", "Artifact"
		public string itemType;
	}

	public class GamblingInfo
	{
		public int type;
		public int amount;
	}

	public class EnchantStanceUpgradeInfo
	{
		public int step;
		public int totalStep;
		public int colorOfStar;
		public int needPoint;
		public int cumulativePoint;
	}

	public class LevelInfo
	{
		public int level;
		public int scoreBonusRate;
	}

	public static RankRewardInfo[] m_RankInfoTable = LoadTable<RankRewardInfo[]>("RankInfo");
	public static Dictionary<string, ItemInfo> m_ItemTable = LoadTable<Dictionary<string, ItemInfo>>("ItemTable");
	public static Dictionary<string, List<GamblingInfo>> m_GamblingTable = LoadTable<Dictionary<string, List<GamblingInfo>>>("GamblingTable");
	public static Dictionary<int, List<EnchantStanceUpgradeInfo>> m_enchantStanceUpgradeinfoTable = LoadTable<Dictionary<int, List<EnchantStanceUpgradeInfo>>>("EnchantStanceUpgradeInfo");
	public static List<LevelInfo> m_LevelInfoTable = LoadTable<List<LevelInfo>>("LevelInfo");

	/// <summary>
	/// The level table's row for the player's level.
	/// </summary>
	public static LevelInfo CurrentLevelInfo
	{
		get { return m_LevelInfoTable.Find(info => info.level == PlayerInfo.Instance.m_Level); }
	}

	public static T LoadTable<T>(string name)
	{
		return UnitySerializer.JSONDeserialize<T>((Resources.Load(name) as TextAsset).text);
	}
}
