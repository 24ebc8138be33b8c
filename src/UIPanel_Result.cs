/*
 * Drives the end-of-game result screen. When the panel is enabled it resets the labels, picks the
 * clear, fail or mode 1 visuals and sets up the stance training gauge. Update then counts the
 * score up over about forty frames. When the count-up ends, SetReward gathers stage, grade and
 * multiplier rewards into two accumulators, and Update writes the final score, money and
 * experience before showing the OK button. A second animation in Update moves the training gauge
 * from the pre-game value to the post-game value, both encoded as star count times 100 plus
 * percent within the star.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIPanel_Result : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, which Unity runs after the first Awake and OnEnable, so it is not yet set
	/// during this panel's first OnEnable.
	/// </summary>
	public static UIPanel_Result Instance;

	//// 스코어
	public UILabel m_GameScore_Label;

	//// 머니
	public UILabel m_GameMoney_Label;

	//// 경험치
	public UILabel m_GameExp_Label;

	//// 스코어 추가경험치
	public UILabel m_LevelBonusEXP_Label;

	//// 다음 버튼
	public GameObject m_ResultOKBtn;    

	//// 패널 스테이지 성공 엠블럼
	public GameObject m_ClearMark;    

	//// 패널 스테이지 실패 엠블럼
	public GameObject m_FailMark;

	//// 패널 스테이지 성공 리본
	public GameObject m_ClearTitle;

	//// 패널 스테이지 실패 리본
	public GameObject m_FailTitle;

	//// 패널 스테이지 성공 이펙트
	public GameObject m_ClearAni;

	//// 상자 경험치
	public GameObject m_BoxExp;

	//// 상자 재화
	public GameObject m_BoxMoney;

	//// 성취 경험치
	public GameObject m_LevelExp;

	//// 상자 경험치
	public UILabel m_BoxExp_Label;

	//// 상자 재화
	public UILabel m_BoxMoney_Label;

	//// 성취 경험치
	public UILabel m_LevelExp_Label;

	////서바이벌 타이틀
	public GameObject		m_Title_SuvivalDeco;

	////////// 승리재화보상연출
	////승리시 재화결과 데코 부모
	public GameObject m_MoneyResult_Total;
	////승리시 재화결과 데코
	public GameObject[] m_MoneyResult;
	////승리시 재화결과 레이블
	public UILabel m_MoneyResult_Label;

	//// [5.4 클라이언트] 게임 결과 연출 개편
	public int iMoneyResultFactor;

	public GameObject m_EventStageMode;
	public GameObject m_EventSurvivalMode;

	public GameObject m_TrainStanceResult;

	//// Set Active - 5.4 기본패킷
	public GameObject m_SetActiveTrain;

	//// Set Active - 그 이후 패킷
	public GameObject m_SetActiveTrain_Later;

	// 무병치유
	private UISprite m_TrainGage_Bg;
	private UISprite m_TrainGage;
	private UILabel m_TrainGage_Digit;
	private UISprite m_TrainStar_Bg;
	private UILabel m_TrainStar_Digit;

	/// <summary>
	/// Gauge positions are encoded as star count times 100 plus percent within the current star, so
	/// 250.5 means two stars and 50.5 percent; Update moves cur toward goal.
	/// </summary>
	private float goalPercentValue;
	private float curPercentValue;

	/// <summary>
	/// Text form of RewardLifeFactor that SetResultAni switches on to pick the multiplier step.
	/// </summary>
	public string _Factor = string.Empty;

	void Awake()
	{
		// On client version 4.4 and later with the train result object assigned, the references
		// below are looked up by child path and replace the inspector values. The gauge fields are
		// filled only here, which is why SetResultAni checks m_TrainGage for null.
		if( GameInfo.ClientVersion >= 4.4f && m_TrainStanceResult != null )
		{
			m_SetActiveTrain.SetActive( true );
			m_SetActiveTrain_Later.SetActive( false );

			m_GameScore_Label = m_TrainStanceResult.transform.FindChild( "Score/08_Sprite_ScoreBG/09_Label_TotalScore" ).GetComponent<UILabel>();
			m_GameMoney_Label = m_TrainStanceResult.transform.FindChild( "GameMoney/13_Sprite_ObtainedSilver/12_Label_ObtainedSilverDigit" ).GetComponent<UILabel>();
			m_GameExp_Label = m_TrainStanceResult.transform.FindChild( "Exp/13_Sprite_ObtainedExp/12_Label_ExpDigit" ).GetComponent<UILabel>();
			m_LevelBonusEXP_Label = m_TrainStanceResult.transform.FindChild( "Score/08_Sprite_ScoreBG/LevelBonus/09_Label_LevelBonusDigit" ).GetComponent<UILabel>();

			m_BoxExp_Label = m_TrainStanceResult.transform.FindChild( "Exp/13_Sprite_PresentReward" ).GetComponent<UILabel>();
			m_BoxMoney_Label = m_TrainStanceResult.transform.FindChild( "GameMoney/13_Sprite_PresentReward" ).GetComponent<UILabel>();
			m_LevelExp_Label = m_TrainStanceResult.transform.FindChild( "Exp/13_Sprite_StarReward" ).GetComponent<UILabel>();
			m_BoxExp_Label = m_TrainStanceResult.transform.FindChild( "Exp/13_Sprite_PresentReward/14_Label_PresentRewardDigit" ).GetComponent<UILabel>();
			m_BoxMoney_Label = m_TrainStanceResult.transform.FindChild( "GameMoney/13_Sprite_PresentReward/14_Label_PresentRewardDigit" ).GetComponent<UILabel>();
			m_LevelExp_Label = m_TrainStanceResult.transform.FindChild( "Exp/13_Sprite_StarReward/14_Label_StarRewardDigit" ).GetComponent<UILabel>();

			// m_MoneyResult needs at least three slots for the three multiplier decorations.
			m_MoneyResult_Total = m_TrainStanceResult.transform.FindChild( "GameMoney/FistReward").gameObject;
			m_MoneyResult[0] = m_TrainStanceResult.transform.FindChild( "GameMoney/FistReward/13_Sprite_FistReward_1").gameObject;
			m_MoneyResult[1] = m_TrainStanceResult.transform.FindChild( "GameMoney/FistReward/13_Sprite_FistReward_2").gameObject;
			m_MoneyResult[2] = m_TrainStanceResult.transform.FindChild( "GameMoney/FistReward/13_Sprite_FistReward_3").gameObject;
			m_MoneyResult_Label = m_TrainStanceResult.transform.FindChild( "GameMoney/FistReward/14_Label_FistRewardDigit").GetComponent<UILabel>();

			m_EventStageMode = m_TrainStanceResult.transform.FindChild( "Event_StageMode" ).gameObject;
			m_EventSurvivalMode = m_TrainStanceResult.transform.FindChild( "Event_SurvivalMode" ).gameObject;

			m_ResultOKBtn = m_SetActiveTrain.transform.FindChild( "05_Sprite_ResultBG/Button_OK" ).gameObject;

			m_TrainGage_Bg = m_TrainStanceResult.transform.FindChild( "KungFuSkillGague/30_Sprite_KungFuSkillGagueBG" ).GetComponent<UISprite>();
			m_TrainGage = m_TrainGage_Bg.transform.FindChild( "31_Sprite_KungFuSkillGague" ).GetComponent<UISprite>();
			m_TrainGage_Digit = m_TrainGage_Bg.transform.FindChild( "32_Label_KungFuSkillGagueDigit" ).GetComponent<UILabel>();
			m_TrainStar_Bg = m_TrainStanceResult.transform.FindChild( "KungFuSkillGague/32_Sprite_StarBG" ).GetComponent<UISprite>();
			m_TrainStar_Digit = m_TrainStar_Bg.transform.FindChild( "33_Label_KungFuSkillDigit" ).GetComponent<UILabel>();
		}
		else
		{
			// Older versions only switch on the later layout and keep the inspector references.
			m_SetActiveTrain_Later.SetActive( true );
		}
	}


	// Use this for initialization
	void Start () {
		Instance = this;
	}

	/// <summary>
	/// Count-up divisor: each frame the score rises by RewardScore / 40, truncated, so the count
	/// takes about forty frames.
	/// </summary>
	float m_Score_DivisionNum = 40.0f;
	
	bool m_bGameScore_Label_Ani;
	int m_Score_AddNum;
	float m_fStart_Score;

	//// 스테이지 보상 경험치 추가
	float m_fAddExpStage;
	//// 스테이지 보상 재화 추가
	float m_fAddMoneyStage;

	Animation ClearAni;
	
	// Update is called once per frame
	void Update () {
		if(m_bGameScore_Label_Ani)
		{
			{
				// Example: RewardScore 1010 gives a step of 25. After 40 frames the label shows
				// 1000, frame 41 shows 1025, and the next frame takes the else branch and writes
				// the exact 1010.
				if(RewardManager.Instance.RewardScore > m_fStart_Score)
				{
					m_fStart_Score += m_Score_AddNum;
					m_GameScore_Label.text = m_fStart_Score.ToString();
					
				}
				else
				{
					// SetReward must run before the labels below because it first zeroes and then
					// fills m_fAddMoneyStage and m_fAddExpStage.
					SetReward();
					
					MissionManager.Instance.CheckInGameMission (MissionManager.eMissionType2.Score, null);
					
					// Clearing the flag makes this branch run once per Init.
					m_bGameScore_Label_Ani = false;
					
					m_GameScore_Label.text = string.Format("{0:n0}", RewardManager.Instance.RewardScore);

					////5.4 교관 결과 부분 변화 - Money
					m_GameMoney_Label.text = string.Format("{0:#,##0}", (m_fAddMoneyStage + RewardManager.Instance.RewardMoney));
					
					int iRewardExp = (int)m_fAddExpStage + RewardManager.Instance.RewardExp;	//적에게 얻은 EXP
					// In mode 1 with the tutorial's m_bSuvival flag set, the experience label
					// shows 0.
					if( TutorialUICustom.Instance.m_bSuvival && GameMode.GameModeSet == 1 )
					{
						iRewardExp = 0;
					}
					m_GameExp_Label.text = iRewardExp.ToString();
					
					// The OK button is shown only once the count-up has finished.
					m_ResultOKBtn.SetActive(true);
				}
			}
		}

		//// [5.4 추가 - 교관 무병치유]

		if( GameMode.GameModeSet != 1 || GameManager.Instance.m_fTranValue > 0 )
		{
			// Runs outside mode 1, or in mode 1 when a training gain was carried in. The gauge
			// animates while the current position trails the goal.
			if( goalPercentValue > curPercentValue )
			{
				Item stance = ItemManager.m_Stances[PlayerInfo.Instance.m_EquipedStance];

				// 풀링크가 풀렸을땐 제련치를 높이는 것을 막는다.
				if( stance.m_UserInfo.trainValue > GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)][GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)].Count-1].cumulativePoint)
				{
					// Once the stance's training value is past the last table row's
					// cumulativePoint, every frame returns here and the gauge stops moving.
					return;
				}

				// Advances 5 percentage points per second, and the clamp below keeps it from
				// passing the goal.
				curPercentValue += 5.0f * Time.smoothDeltaTime;

				if( curPercentValue >= goalPercentValue )
				{
					curPercentValue = goalPercentValue;
				}

				// Splits the encoded value, so 125.5 gives star 1 and 25.5 percent.
				int iStar = (int)(curPercentValue/100.0f);
				float fPercent = curPercentValue % 100.0f;

				m_TrainGage.fillAmount = fPercent/100.0f;
				m_TrainGage_Digit.text = fPercent.ToString("#0.00") + "%";

				// A fill of 10 percent or less means the value has just crossed into a new star.
				// The star sprite and step label are then refreshed from the table row whose
				// totalStep equals the star count, and this repeats each frame while the fill
				// stays that low.
				if( m_TrainGage.fillAmount <= 0.10f )
				{
					for( int i = 0; i < GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)].Count; ++i )
					{
						if( iStar == GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)][i].totalStep )
						{
							m_TrainStar_Bg.spriteName = "03_ML_Up_Num_0" + (GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)][i].colorOfStar+1);
							m_TrainStar_Digit.text = GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)][i].step.ToString();
							break;
						}
					}
				}
			}
		}
	}

	void OnEnable()
	{
		// Init runs first so the labels and reward boxes are reset before the visuals are chosen.
		SetResult();
		SetResultAni();
	}

	public void Init()
	{
		// Mode 1 shows the survival title decoration, and every other mode hides it.
		m_Title_SuvivalDeco.SetActive(1==GameMode.GameModeSet);

		m_bGameScore_Label_Ani = true;
		
		// A score below 40 truncates the step to 0. The start is then set to the full score, so
		// the first Update finishes at once instead of never advancing.
		m_Score_AddNum = (int)(RewardManager.Instance.RewardScore/m_Score_DivisionNum);
		m_fStart_Score = 0;
		
		if(m_Score_AddNum == 0)
			m_fStart_Score = RewardManager.Instance.RewardScore;
		
		m_GameScore_Label.text = "0";
		m_GameMoney_Label.text = "0";
		m_GameExp_Label.text = "0";
		
		m_LevelBonusEXP_Label.text = GameInfo.CurrentLevelInfo.scoreBonusRate.ToString() + "%";
		
		m_ResultOKBtn.SetActive(false);

		////보상표시 UI를 초기화한다.
		InitRewardBox();

		//// 승리시 재화결과 데코 숨겨놓기
		for ( int i = 0 ; i < 3 ; ++i )
		{
			// Hides the three multiplier decorations; SetMoneyResult later shows as many as
			// iMoneyResultFactor.
			m_MoneyResult[i].SetActive(false);
		}
		m_MoneyResult_Label.text = string.Empty;
	}

	public void InitRewardBox()
	{
		m_BoxExp.SetActive(false);
		m_BoxMoney.SetActive(false);
		m_LevelExp.SetActive(false);
	}

	public void SetResultAni()
	{
		// Cached for the star effect that is played on a win.
		ClearAni = m_ClearAni.GetComponent<Animation>();

		////일단 보여준다.
		m_MoneyResult_Total.SetActive(false == (1 == GameMode.GameModeSet));

		// Outside mode 1 the clear or fail variant follows GameManager.GameWin, and the money
		// multiplier group is shown only on a win.
		if(GameMode.GameModeSet != 1)
		{
			m_ClearMark.SetActive(GameManager.Instance.GameWin);
			m_ClearTitle.SetActive(GameManager.Instance.GameWin);
			
			m_FailMark.SetActive(!GameManager.Instance.GameWin);
			m_FailTitle.SetActive(!GameManager.Instance.GameWin);
			
			m_ClearAni.SetActive(GameManager.Instance.GameWin);
			m_MoneyResult_Total.SetActive(GameManager.Instance.GameWin);

			if(GameManager.Instance.GameWin)
			{
				Animation ani = m_ClearTitle.GetComponent<Animation>();
				ani.Play("panel_cleareffect");

				string resultStar = "StarEffect";

				iMoneyResultFactor = 0;
				// Invariant culture keeps the decimal point a dot, so the string cases match on
				// any device locale. Factors 1, 1.2 and 1.4 map to 1, 2 and 3, and anything else
				// leaves 0. So 1.2 plays StarEffect2, and an unmatched factor plays StarEffect0.
				_Factor = RewardManager.Instance.RewardLifeFactor.ToString(System.Globalization.CultureInfo.InvariantCulture);
				switch(_Factor)
				{
					case "1" :
						{
							iMoneyResultFactor = 1;
						} break;
					case "1.2" :
						{
							iMoneyResultFactor = 2;
						} break;
					case "1.4" :
						{
							iMoneyResultFactor = 3;
						} break;
				}
				resultStar += iMoneyResultFactor;
				
				ClearAni.Play(resultStar);
			}
			else
			{
				Animation ani = m_FailTitle.GetComponent<Animation>();
				ani.Play("panel_faileffect");
			}

			m_EventStageMode.SetActive(true);
			m_EventSurvivalMode.SetActive(false);

		}
		else
		{
			// Mode 1 always shows the clear visuals without the star effect and switches to the
			// survival event object.
			m_ClearMark.SetActive(true);
			m_FailMark.SetActive(false);

			m_ClearTitle.SetActive(true);
			Animation ani = m_ClearTitle.GetComponent<Animation>();
			ani.Play("panel_cleareffect");

			m_FailTitle.SetActive(false);
			m_ClearAni.SetActive(false);

			m_EventStageMode.SetActive(false);
			m_EventSurvivalMode.SetActive(true);
		}

		// 무병치유
		if( GameInfo.ClientVersion >= 4.4f )
		{
			// The stance list must be non-empty, because the equipped stance index is read from
			// it.
			if( ItemManager.m_Stances != null && ItemManager.m_Stances.Count > 0 )
			{
				Item stance = ItemManager.m_Stances[PlayerInfo.Instance.m_EquipedStance];

				int iTrainValue = stance.m_UserInfo.trainValue;

				if( m_TrainGage != null )
				{
					if( GameMode.GameModeSet != 1 )
					{
						// Leaves the star sprite and step on the last table row whose
						// cumulativePoint is below the pre-game value, which is the current value
						// minus the carried gain m_fTranValue. The rows are taken to rise in
						// cumulativePoint, since the loop stops at the first row that does not.
						for( int i = 0; i < GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)].Count; ++i )
						{
							if( i+1 <= GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)].Count )
							{
								if( GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)][i].cumulativePoint < iTrainValue - (int)GameManager.Instance.m_fTranValue )
								{
									m_TrainStar_Bg.spriteName = "03_ML_Up_Num_0" + (GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)][i].colorOfStar+1);
									m_TrainStar_Digit.text = GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)][i].step.ToString();
								}
								else
								{
									break;
								}
							}
						}

						m_TrainGage.fillAmount = 0;
						m_TrainGage_Digit.text = "0.00%";
						
						// The gauge starts at the pre-game position, and Update animates it to the
						// post-game goal.
						curPercentValue = getTrainValuePercentValue(iTrainValue - (int)GameManager.Instance.m_fTranValue);
						goalPercentValue = getTrainValuePercentValue(iTrainValue);

						// With no gain there is nothing to animate, so the goal is shown directly:
						// 250.5 gives star 2, a fill of 0.505 and 50.50%.
						if( GameManager.Instance.m_fTranValue <= 0 )
						{
							int iStar = (int)goalPercentValue/100;
							m_TrainGage.fillAmount = (goalPercentValue - iStar*100.0f)/100.0f;
							m_TrainGage_Digit.text = (goalPercentValue - iStar*100.0f).ToString("#0.00") + "%";
						}
					}
					else
					{
						// Mode 1 hands the whole gauge and star setup to UIManager instead.
						UIManager.Instance.EnchantStanceUpgrade(m_TrainStar_Bg, m_TrainStar_Digit, null, null,
							                                    m_TrainGage, m_TrainGage_Digit,
							                                    stance, null, 1 == GameMode.GameModeSet);
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts a raw training value to the star-times-100-plus-percent form used by the gauge.
	/// Each row whose cumulativePoint is below the value sets the current step, and also, when a
	/// next step exists, the points that step needs and the progress past this row. Example with
	/// cumulativePoint 0, 100 and 300, totalStep 0, 1 and 2, and row 2 needing 200: a value of 150
	/// stops at row 2 and gives 50 / 200 * 100 + 1 * 100 = 125.
	/// </summary>
	private float getTrainValuePercentValue(int _trainValue)
	{
		// Zero maps to 0 without scanning the table.
		if( _trainValue == 0 )
		{
			return 0.0f;	// Return Value
		}

		int iCurStep = 0;
		int iNeedPoint = 0;
		int iGap = 0;

		// Train Value를 통해 퍼센트 수치를 구합니다. (ML_UI 와 같은 방식)
		Item stance = ItemManager.m_Stances[PlayerInfo.Instance.m_EquipedStance];
		int iIndex = int.Parse(stance.m_Info.index);

		for( int i = 0; i < GameInfo.m_enchantStanceUpgradeinfoTable[iIndex].Count; ++i )
		{
			if( GameInfo.m_enchantStanceUpgradeinfoTable[iIndex][i].cumulativePoint < _trainValue )
			{
				iCurStep = GameInfo.m_enchantStanceUpgradeinfoTable[iIndex][i].totalStep;

				if( iCurStep+1 < GameInfo.m_enchantStanceUpgradeinfoTable[iIndex].Count )
				{
					iNeedPoint= GameInfo.m_enchantStanceUpgradeinfoTable[iIndex][i+1].needPoint;
					iGap = _trainValue - GameInfo.m_enchantStanceUpgradeinfoTable[iIndex][i].cumulativePoint;
				}
			}
			else
			{
				break;
			}
		}

		// When the reached step is the table's last, the result is capped at whole stars, Count
		// minus 1 times 100, with no partial percent.
		if( iCurStep+1 == GameInfo.m_enchantStanceUpgradeinfoTable[iIndex].Count )
		{
			iCurStep = GameInfo.m_enchantStanceUpgradeinfoTable[iIndex].Count-1;
			return iCurStep*100.0f;
		}

		return (float)iGap/iNeedPoint*100.0f + iCurStep*100.0f;
	}

	////승리시 재화결과 세팅
	public void SetBoxMoney()
	{
		// Adds the packet's single reward to the same accumulators that SetReward clears. Type 0
		// goes to money, type 7 shows the experience box and goes to experience, and other types
		// are ignored.
		int iRewardType = UIPanel_ResultControl.Instance.m_GameResultPacket.reward.type;
		if( 0 == iRewardType )
		{
			m_fAddMoneyStage += UIPanel_ResultControl.Instance.m_GameResultPacket.reward.amount;
		}
		else if( 7 == iRewardType )
		{
			m_BoxExp.SetActive(true);
			m_BoxExp_Label.text = UIPanel_ResultControl.Instance.m_GameResultPacket.reward.amount.ToString();
			m_fAddExpStage += UIPanel_ResultControl.Instance.m_GameResultPacket.reward.amount;
		}

	}

	//// [5.4 클라이언트] 게임 결과 연출 개편
	public void SetMoneyResult()
	{
		// Shows the first iMoneyResultFactor decorations, between zero and three.
		for( int i = 0; i < iMoneyResultFactor; ++i )
		{
			m_MoneyResult[i].SetActive(true);
		}
		string strFactor = "X " + RewardManager.Instance.RewardLifeFactor.ToString();
		// A factor of exactly 1 prints as X 1, so .0 is appended to read X 1.0, matching X 1.2.
		if(iMoneyResultFactor == 1)
		{
			strFactor += ".0";
		}
		m_MoneyResult_Label.text = strFactor;
	}

	//// [5.4 클라이언트] 패킷 형태의 보상 획득 형태의 변경(21.01.29)
	public void SetReward()
	{
		// Resets all reward boxes and both accumulators first, so repeated calls do not stack
		// rewards.
		InitRewardBox();

		m_BoxExp_Label.text = string.Empty;
		m_BoxMoney_Label.text = string.Empty;
		m_LevelExp_Label.text = string.Empty;

		m_fAddMoneyStage = 0;
		m_fAddExpStage = 0;

		//// 승리시 재화결과 세팅
		SetMoneyResult();

		// Only a win adds grade rewards. Type 0 amounts are summed into money, and type 7 amounts
		// into experience, which also shows the level experience box.
		if( GameManager.Instance.GameWin )
		{
			// 레벨보상 계산
			int iRewardExp = 0;
			int iRewardMoney = 0;

			CustomNetwork.GameResultGradeReward[] gradeReward = UIPanel_ResultControl.Instance.m_GameResultPacket.gradeReward;
			for( int i = 0; i < gradeReward.Length; ++i )
			{
				if( gradeReward[i].type == 0 )
				{
					iRewardMoney += gradeReward[i].amount;
				}
				else if( gradeReward[i].type == 7 )
				{
					iRewardExp += gradeReward[i].amount;
				}
			}

			if( iRewardMoney != 0 )
			{
				// - 보상 증폭치 없음 -
				m_fAddMoneyStage += iRewardMoney;
			}

			if( iRewardExp != 0 )
			{
				m_LevelExp.SetActive(true);
				m_LevelExp_Label.text = iRewardExp.ToString();
				m_fAddExpStage += iRewardExp;
			}
		}

		// Outside mode 1 the stage's base rewards for the current wave are added from the hard or
		// normal table, divided by 2 on a loss.
		if(GameMode.GameModeSet != 1)
		{
			int iFactor = 1;
			if(false == GameManager.Instance.GameWin)
			{
				iFactor = 2;
			}

			List<StageInfo> StageDataList = null;
			
			if(GameMode.IsHard)
			{
				StageDataList = Config.m_HardStages;
			}
			else
			{
				StageDataList = Config.m_Stages;
			}

			//////기본 획득량
			m_fAddMoneyStage += StageDataList[Config.Instance.wave].rewardValue1 / iFactor;
			m_fAddExpStage += StageDataList[Config.Instance.wave].rewardValue2 / iFactor;
		}
	}

	public void SetResult()
	{
		Init();
	}

	/// <summary>
	/// Resetting m_fTranValue stops the next result from animating a training gain that was already
	/// shown.
	/// </summary>
	public void Result_OK()
	{
		Init();

		GameManager.Instance.m_fTranValue = 0;

		UIManager.Instance.Result_OK();
	}
}
