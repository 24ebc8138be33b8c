public class TutorialUICustom
{
	public static TutorialUICustom Instance = new TutorialUICustom();

	//// 서바이벌 튜토리얼 진행 중
	public bool m_bSuvival;
}
