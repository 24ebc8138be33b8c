public class StageInfo
{
	//// 등급 보상 상자가 열리는 클리어 횟수
	public int gradeReward1Count;
	public int gradeReward2Count;
	public int gradeReward3Count;

	//// 기본 재화
	public int rewardValue1;

	//// 기본 경험치
	public int rewardValue2;

	public int[] GradeRewardCount
	{
		get { return new int[] { gradeReward1Count, gradeReward2Count, gradeReward3Count }; }
	}
}
