using System.Collections.Generic;

public class MissionManager
{
	public static MissionManager Instance = new MissionManager();

	public enum eMissionType2
	{
		Score,
	}

	public class InGameMission
	{
		public eMissionType2 type;
		public int goal;
		public bool achieved;
	}

	//// 스테이지의 게임 중 미션
	public List<InGameMission> m_InGameMissions = new List<InGameMission>();

	/// <summary>
	/// Marks achieved each mission of that type whose goal the player's progress reaches.
	/// </summary>
	public void CheckInGameMission(eMissionType2 type, object param)
	{
		foreach (InGameMission mission in m_InGameMissions)
		{
			if (mission.type == type && RewardManager.Instance.RewardScore >= mission.goal)
			{
				mission.achieved = true;
			}
		}
	}
}
