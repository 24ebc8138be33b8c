/// <summary>
/// Pairs an item's table row with the player's own values for it, such as trainValue.
/// </summary>
public class Item
{
	public class UserItemInfo
	{
		//// 무병치유 수치
		public int trainValue;
	}

	public GameInfo.ItemInfo m_Info;

	public UserItemInfo m_UserInfo = new UserItemInfo();
}
