/*
 * Chooses which result sub-panel appears after a game and holds the game result packet that the
 * other result panels read through the static Instance. The flow runs from the treasure panel to
 * the level reward panel when grade rewards exist, and it always ends at m_FailStage.
 */
using UnityEngine;
using System.Collections;

public class UIPanel_ResultControl : MonoBehaviour {
	
	public static UIPanel_ResultControl Instance;

	public CustomNetwork.GAMERESULT m_GameResultPacket;

	public GameObject m_Selecttreasure;
	public GameObject m_FailStage;
	public GameObject m_ClearLevelReward;

	public ArrayList m_AddMoneySkillList;

	public ArrayList m_AddExpSkillList;

	// Use this for initialization
	void Start () {
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable()
	{
		// Hides every child first, so only the panel activated below is visible. Only a win
		// outside mode 1 with a clear reward to show opens the treasure panel.
		Util.SetAllVisible(gameObject.transform, false);
		
		if(GameMode.GameModeSet != 1)
		{
			if(GameManager.Instance.GameWin)
			{
				if(PlayerInfo.Instance.IsShowClearReward())
				{
					m_Selecttreasure.SetActive(true);
				}
				else
				{
					m_FailStage.SetActive(true);
				}
			}
			else
			{
				m_FailStage.SetActive(true);
			}
		}
		else
		{
			m_FailStage.SetActive(true);
		}
		
		Init();
	}
	
	public void Init()
	{
	}
	
	public void RewardBoxResultOK()
	{
		m_Selecttreasure.SetActive(false);

		if (m_GameResultPacket != null && m_GameResultPacket.gradeReward.Length > 0)
		{
			m_ClearLevelReward.SetActive(true);
		}
		else
		{
			m_FailStage.SetActive(true);
		}
	}

	public void LevelRewardResultOK()
	{
		m_ClearLevelReward.SetActive(false);
		m_FailStage.SetActive(true);
	}
}
