public class SpecialAttackManager
{
	public static SpecialAttackManager Instance = new SpecialAttackManager();

	//// 특수 공격 중
	public bool IsTheOneActive;
}
