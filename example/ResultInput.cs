// What play and the server leave behind at the end of a game, read by the start from its input file.
public class ResultInput
{
	public int gameMode;
	public bool hard;
	public int stage;
	public bool win;
	public int score;
	public int money;
	public int exp;
	public float lifeFactor = 1f;
	public float trainGained;
	public int clearCount;
	public string stance;
	public int trainValue;
	public int level = 1;
	public int lastLeague;
	public int league;
	public int[] scoreMissions = new int[0];
	public CustomNetwork.GAMERESULT packet;
}
