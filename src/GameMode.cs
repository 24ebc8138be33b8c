public class GameMode
{
	//// 1 : 서바이벌, 그 외 : 스테이지
	public static int GameModeSet;

	public static bool IsHard;
}
