using System.Collections.Generic;

public class ItemManager
{
	//// 플레이어가 가진 무병
	public static List<Item> m_Stances = new List<Item>();
}
