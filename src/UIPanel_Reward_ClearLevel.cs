/*
 * Lays out one slot for each grade reward in the game result packet and fills it. Item rewards go
 * through the item table and UISlot, and other rewards through an icon and an amount label. All
 * slots are hidden on enable, before SetResultItem shows the ones needed.
 */
using UnityEngine;

public class UIPanel_Reward_ClearLevel : MonoBehaviour {

	public GameInfo.ItemInfo m_ItemInfo;
	
	public UISlot[] LevelSlot;
	public UISprite[] LevelSlot_Icon;
	public UISprite[] LevelSlot_IconFrame;
	public UILabel[] LevelSlot_Amount;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable()
	{
		foreach(UISlot slot in LevelSlot)
			slot.gameObject.SetActive(false);
		
		SetResultItem();
	}
	
	public void SetResultItem()
	{
		CustomNetwork.GameResultGradeReward[] gradeReward = UIPanel_ResultControl.Instance.m_GameResultPacket.gradeReward;
		if( gradeReward != null )
		{
			// Counts of one to three are laid out with slots 140 units apart; for three rewards
			// the positions are -210, -70 and 70. The slot arrays need at least as many entries as
			// there are rewards.
			if( gradeReward.Length == 1 )
			{
				LevelSlot[0].gameObject.SetActive(true);
				LevelSlot[1].gameObject.SetActive(false);
				LevelSlot[2].gameObject.SetActive(false);
				LevelSlot[0].gameObject.transform.localPosition = new Vector2(-70f, 0f);
			}
			else if( gradeReward.Length == 2 ) 
			{
				LevelSlot[0].gameObject.SetActive(true);
				LevelSlot[1].gameObject.SetActive(true);
				LevelSlot[2].gameObject.SetActive(false);
				LevelSlot[0].gameObject.transform.localPosition = new Vector2(-140f, 0f);
				LevelSlot[1].gameObject.transform.localPosition = new Vector2(  0f, 0f);
			}
			else if( gradeReward.Length == 3 ) 
			{
				LevelSlot[0].gameObject.SetActive(true);
				LevelSlot[1].gameObject.SetActive(true);
				LevelSlot[2].gameObject.SetActive(true);
				LevelSlot[0].gameObject.transform.localPosition = new Vector2(-210f, 0f);
				LevelSlot[1].gameObject.transform.localPosition = new Vector2( -70f, 0f);
				LevelSlot[2].gameObject.transform.localPosition = new Vector2(  70f, 0f);
			}

			// UISlot Setting
			for( int i = 0; i < gradeReward.Length; ++i )
			{
				LevelSlot[i].Set((Item)null);
			}

			for( int i = 0; i < gradeReward.Length; ++i )
			{
				// Item types 3, 4 and 5 go through the item table: the slot is set from the table
				// row, and its itemType picks which player info to refresh. Other types set the
				// icon, the amount and an empty frame sprite.
				if( gradeReward[i].type == 3 || gradeReward[i].type == 4 || gradeReward[i].type == 5 )
				{
					// 아이템 획득
					m_ItemInfo = GameInfo.m_ItemTable[gradeReward[i].itemID.ToString()];
					LevelSlot[i].Set(m_ItemInfo);
					int iType = 0;
					if( m_ItemInfo.itemType == "Mystique" )
					{
						iType = 3;
					}
					else if( m_ItemInfo.itemType == "Stance" )
					{
						iType = 4;
					}
					else if( m_ItemInfo.itemType == "Artifact" )
					{
						iType = 5;
					}

					PlayerInfo.Instance.RefreshInfo((UIAtlasManager.eType)iType);
				}
				else
				{
					// 획득
					UIAtlasManager.Instance.SetIconName(LevelSlot_Icon[i], (UIAtlasManager.eType)gradeReward[i].type, gradeReward[i].itemID);
					
					LevelSlot_Amount[i].text = gradeReward[i].amount.ToString();

					LevelSlot_IconFrame[i].spriteName = string.Empty;
				}
			}
		}
	}
}
