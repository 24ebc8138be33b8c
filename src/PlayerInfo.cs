using System.Collections.Generic;

public class PlayerInfo
{
	public static PlayerInfo Instance = new PlayerInfo();

	public class ClearStageInfo
	{
		public int clearCount;
	}

	public int m_UserCode;
	public int m_Stamina;
	public int m_StaminaMax;
	public int m_LeagueGrade;
	public int m_EquipedStance;
	public int m_Level = 1;

	//// 스테이지별 클리어 기록 (일반, 하드)
	public List<ClearStageInfo> m_ClearStages = new List<ClearStageInfo>();
	public List<ClearStageInfo> m_HardClearStages = new List<ClearStageInfo>();

	//// 다시 받아와야 하는 정보
	public HashSet<UIAtlasManager.eType> m_RefreshTypes = new HashSet<UIAtlasManager.eType>();

	/// <summary>
	/// The record of the stage being played.
	/// </summary>
	public ClearStageInfo GetCurrentClearStageInfo()
	{
		if (GameMode.IsHard)
		{
			return m_HardClearStages[Config.Instance.wave];
		}
		return m_ClearStages[Config.Instance.wave];
	}

	/// <summary>
	/// True while the clear count has not passed the stage's last grade reward count.
	/// </summary>
	public bool IsShowClearReward()
	{
		List<StageInfo> stages = GameMode.IsHard ? Config.m_HardStages : Config.m_Stages;
		return GetCurrentClearStageInfo().clearCount <= stages[Config.Instance.wave].gradeReward3Count;
	}

	public void RefreshInfo(UIAtlasManager.eType eType)
	{
		m_RefreshTypes.Add(eType);
	}
}
