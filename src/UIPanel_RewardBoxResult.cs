/*
 * Controls one reward slot. Init shows it opened or closed, and Open reveals it and fills its icon
 * and amount from the first grade reward in the game result packet.
 */
using UnityEngine;

public class UIPanel_RewardBoxResult : MonoBehaviour {

	public UISprite m_ItemIcon;
	public UILabel  m_ItemAmount;
	public GameObject m_Result;
	public GameObject m_ResultEffect;
	public GameObject m_OpenBG;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
	}

	/// <summary>
	/// 보상 표시 초기 설정
	/// </summary>
	/// <param name="isOpened">호출시 오픈되었는지 체크</param>
	public void Init(bool isOpened)
	{
		// Init(true) shows m_Result and hides the open background, icon, amount and effect;
		// Init(false) does the reverse.
		m_OpenBG.SetActive(!isOpened);
		m_Result.SetActive(isOpened);
		
		m_ItemIcon.gameObject.SetActive(!isOpened);
		m_ItemAmount.gameObject.SetActive(!isOpened);
		m_ResultEffect.SetActive(!isOpened);
	}
	

	/// <summary>
	/// 보상 획득
	/// </summary>
	public void Open()
	{
		m_OpenBG.SetActive(false);
		m_Result.SetActive(true);
		
		m_ResultEffect.SetActive(true);
		CustomNetwork.GameResultGradeReward[] gradeReward = UIPanel_ResultControl.Instance.m_GameResultPacket.gradeReward;

		//// 보상 창 출력
		if( gradeReward != null && gradeReward.Length > 0 )
		{
			// Types 3, 4 and 5 are item rewards. The item table row's itemType picks which player
			// info to refresh, an unmatched itemType passes 0, and the icon uses the item ID.
			// Other types use ID 0.
			if( gradeReward[0].type == 3 || gradeReward[0].type == 4 || gradeReward[0].type == 5 )
			{
				// 갖고 타입설정 후 보상값 적용
				GameInfo.ItemInfo itemInfo = GameInfo.m_ItemTable[gradeReward[0].itemID.ToString()];
				int iType = 0;
				if( itemInfo.itemType == "Mystique" )
				{
					iType = 3;
				}
				else if( itemInfo.itemType == "Stance" )
				{
					iType = 4;
				}
				else if( itemInfo.itemType == "Artifact" )
				{
					iType = 5;
				}
			
				PlayerInfo.Instance.RefreshInfo((UIAtlasManager.eType)iType);

				// 슬롯에 보여줄 아이템 수치 설정
				UIAtlasManager.Instance.SetIconName(m_ItemIcon, (UIAtlasManager.eType)gradeReward[0].type, gradeReward[0].itemID);
			}
			else
			{
				UIAtlasManager.Instance.SetIconName(m_ItemIcon, (UIAtlasManager.eType)gradeReward[0].type, 0);
			}
	
			m_ItemAmount.text = gradeReward[0].amount.ToString();
		}
	}
}
