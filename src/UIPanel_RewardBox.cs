/*
 * Shows the stage's three clear-count reward thresholds. A progress bar fills from the previous
 * clear count to the current one, newly reached threshold icons appear with their animation, and
 * the slot whose threshold equals the current clear count opens. OnEnable marks each slot as
 * already opened, closed, or the one to open, then starts the OpenReward coroutine, which plays
 * this sequence with timed waits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPanel_RewardBox : MonoBehaviour {
	
	public UIPanel_RewardBoxResult[] m_ItemList;

	public UISprite rewardProcess;
	public GameObject[] rewardIcons;
	public UILabel[] rewardTexts;
	public GameObject m_SelectText;
	public GameObject m_TouchText;

	List<StageInfo> stageInfo = new List<StageInfo>();
	
	int currClearCount;
	
	int iSelectMap;
	
	int openIndex;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable()
	{	
		foreach(GameObject obj in rewardIcons) obj.SetActive(false);
		m_TouchText.SetActive(false);

		iSelectMap = Config.Instance.wave;
		
		if(GameMode.IsHard)
		{
			stageInfo = Config.m_HardStages;
		}
		else
		{
			stageInfo = Config.m_Stages;
		}
		
		currClearCount = PlayerInfo.Instance.GetCurrentClearStageInfo().clearCount;
		
		// Thresholds for the three slots, so m_ItemList may hold at most three entries. For
		// thresholds 5, 10 and 20 with a clear count of 10, slot 0 starts opened, slot 1 becomes
		// openIndex and slot 2 stays closed.
		int[] counts = new int[3] {stageInfo[iSelectMap].gradeReward1Count, stageInfo[iSelectMap].gradeReward2Count, stageInfo[iSelectMap].gradeReward3Count};
		
		
		openIndex = -1;
		for( int i = 0; i < m_ItemList.Length; ++i )
		{
			if(currClearCount < counts[i])
			{
				m_ItemList[i].Init(false);
			}
			else if(currClearCount == counts[i])
			{
				m_ItemList[i].Init(false);
				openIndex = i;
			}
			else
			{
				m_ItemList[i].Init(true);
			}
		}
		
		StartCoroutine(OpenReward());
	}
	
	IEnumerator OpenReward()
	{
		float currentProcess = Util.GetPercent(stageInfo[iSelectMap].gradeReward1Count, stageInfo[iSelectMap].gradeReward3Count, stageInfo[iSelectMap].gradeReward2Count, currClearCount);
		// Bar position before this clear. The bar starts here so the step to the current count can
		// be animated.
		float oldProcess = Util.GetPercent(stageInfo[iSelectMap].gradeReward1Count, stageInfo[iSelectMap].gradeReward3Count, stageInfo[iSelectMap].gradeReward2Count, currClearCount-1);
		rewardProcess.fillAmount = oldProcess;
		int[] rewardCounts = stageInfo[iSelectMap].GradeRewardCount;
		for(int i = 0; i < rewardTexts.Length;++i)
		{
			rewardTexts[i].text = Locale.Get("~ClearCount", rewardCounts[i]);
		}

		for(int i = 0; i < rewardIcons.Length; ++i)
		{
			// Icons for thresholds reached before this clear appear at once, without animation.
			if(rewardCounts[i] <= currClearCount-1)
				rewardIcons[i].SetActive(true);
		}
		
		yield return new WaitForSeconds(1f);
		
		// Fills at one full bar per second, one step per frame, clamped at the current position.
		while(oldProcess < currentProcess)
		{
			oldProcess += Time.deltaTime;
			
			if(oldProcess > currentProcess)
			{
				oldProcess = currentProcess;
			}
			rewardProcess.fillAmount = oldProcess;
			
			yield return 1;
		}
		
		for(int i = 0;i < rewardIcons.Length; ++i)
		{
			if(rewardCounts[i] <= currClearCount && rewardIcons[i].activeInHierarchy == false)
			{
				rewardIcons[i].SetActive(true);
				rewardIcons[i].animation.Play();
			}
		}
		
		yield return new WaitForSeconds(0.4f);
		
		if(openIndex >= 0)
		{
			m_ItemList[openIndex].Open();
		}
		m_TouchText.SetActive(true);
	}
	
	/// <summary>
	/// 보상 획득
	/// </summary>
	public void OpenPreasent()
	{
		// Looks up gambling entries for the packet's reward, then hides the selection prompt and
		// shows the touch prompt.
		List<GameInfo.GamblingInfo> StageGamblingInfo = GameInfo.m_GamblingTable["Reward_Stage"];
		List<GameInfo.GamblingInfo> currGambling = UIAtlasManager.Instance.GetGamblingNum(StageGamblingInfo, 
			                                                                     UIPanel_ResultControl.Instance.m_GameResultPacket.reward.type,
			                                                                     UIPanel_ResultControl.Instance.m_GameResultPacket.reward.amount);
		m_SelectText.SetActive(false);
		m_TouchText.SetActive(true);
	}
}
