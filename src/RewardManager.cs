public class RewardManager
{
	public static RewardManager Instance = new RewardManager();

	//// 이번 게임에서 얻은 점수, 재화, 경험치
	public int RewardScore;
	public int RewardMoney;
	public int RewardExp;

	//// 1, 1.2, 1.4
	public float RewardLifeFactor = 1f;
}
