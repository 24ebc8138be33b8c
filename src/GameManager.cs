public class GameManager
{
	public static GameManager Instance = new GameManager();

	public bool GameWin;

	public Character m_Hero;

	//// 이번 게임에서 얻은 무병치유 수치
	public float m_fTranValue;
}
