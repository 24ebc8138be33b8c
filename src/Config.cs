/*
 * Holds the index of the stage being played in a singleton, and the normal and hard stage tables
 * loaded through GameInfo.LoadTable.
 */
using System.Collections.Generic;

public class Config
{
	public static Config Instance = new Config();

	//// 플레이 중인 스테이지 (인덱스)
	public int wave;

	public static List<StageInfo> m_Stages = GameInfo.LoadTable<List<StageInfo>>("Stages");
	public static List<StageInfo> m_HardStages = GameInfo.LoadTable<List<StageInfo>>("HardStages");
}
