/*
 * Shows the previous and current league names, each looked up by index in the rank table and
 * localized, then activates this object.
 */
using UnityEngine;
using System;

public class UIRankClass : MonoBehaviour {

	public UILabel m_LabelLastLeague;
	public UILabel m_LabelCurLeague;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Show(int iLastLeague, bool bIsDown)
	{
		// Array.Find returns the first row whose index matches; the current league index comes
		// from PlayerInfo.
		GameInfo.RankRewardInfo beforeInfo = Array.Find( GameInfo.m_RankInfoTable, ( GameInfo.RankRewardInfo element ) => 
		{
			return element.index == iLastLeague;
		});
		GameInfo.RankRewardInfo info = Array.Find( GameInfo.m_RankInfoTable, ( GameInfo.RankRewardInfo element ) => 
		{
			return element.index == PlayerInfo.Instance.m_LeagueGrade;
		});

		m_LabelLastLeague.text = Locale.Get(beforeInfo.name);
		m_LabelCurLeague.text = Locale.Get(info.name);

		gameObject.SetActive(true);
	}
}
