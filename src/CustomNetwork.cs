/// <summary>
/// The packets in which the game server's answers arrive.
/// </summary>
public class CustomNetwork
{
	public class GAMERESULT
	{
		//// 보상 상자의 보상
		public GameResultReward reward;

		//// 등급 보상
		public GameResultGradeReward[] gradeReward;
	}

	public class GameResultReward
	{
		public int type;
		public int amount;
	}

	public class GameResultGradeReward
	{
		public int type;
		public int itemID;
		public int amount;
	}
}
