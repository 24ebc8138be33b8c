using System.Collections.Generic;

public class UIAtlasManager
{
	public static UIAtlasManager Instance = new UIAtlasManager();

	public enum eType
	{
		Money = 0,
		Mystique = 3,
		Stance = 4,
		Artifact = 5,
		Exp = 7,
	}

	/// <summary>
	/// An item's own icon for the three item types, the type's icon otherwise.
	/// </summary>
	public void SetIconName(UISprite sprite, eType type, int itemID)
	{
		if (type == eType.Mystique || type == eType.Stance || type == eType.Artifact)
		{
			sprite.spriteName = "Icon_Item_" + itemID;
		}
		else
		{
			sprite.spriteName = "Icon_" + type;
		}
	}

	/// <summary>
	/// The entries of list with that type and amount.
	/// </summary>
	public List<GameInfo.GamblingInfo> GetGamblingNum(List<GameInfo.GamblingInfo> list, int type, int amount)
	{
		return list.FindAll(info => info.type == type && info.amount == amount);
	}
}
