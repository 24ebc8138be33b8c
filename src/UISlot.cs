using UnityEngine;
using System;

public class UISlot : MonoBehaviour
{
	public UISprite m_Icon;

	public void Set(Item item)
	{
		Set(item == null ? null : item.m_Info);
	}

	/// <summary>
	/// Shows the item's icon on the slot's sprite; null clears it.
	/// </summary>
	public void Set(GameInfo.ItemInfo info)
	{
		if (info == null)
		{
			m_Icon.spriteName = string.Empty;
			return;
		}

		UIAtlasManager.eType eType = (UIAtlasManager.eType)Enum.Parse(typeof(UIAtlasManager.eType), info.itemType);
		UIAtlasManager.Instance.SetIconName(m_Icon, eType, int.Parse(info.index));
	}
}
