using UnityEngine;
using System.Collections.Generic;

public class UIManager
{
	public static UIManager Instance = new UIManager();

	/// <summary>
	/// Closes the result screen.
	/// </summary>
	public void Result_OK()
	{
		UIPanel_ResultControl.Instance.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the stance's star now (the last row whose cumulativePoint is below its trainValue)
	/// and the percent into the next star. Widgets passed as null are skipped; the second star
	/// pair, the material and the flag are not used by the result screen's call.
	/// </summary>
	public void EnchantStanceUpgrade(UISprite starBg, UILabel starDigit, UISprite upgradeStarBg, UILabel upgradeStarDigit,
	                                 UISprite gauge, UILabel gaugeDigit, Item stance, Item material, bool bResult)
	{
		List<GameInfo.EnchantStanceUpgradeInfo> rows = GameInfo.m_enchantStanceUpgradeinfoTable[int.Parse(stance.m_Info.index)];
		int iTrainValue = stance.m_UserInfo.trainValue;

		int iRow = 0;
		while (iRow + 1 < rows.Count && rows[iRow + 1].cumulativePoint < iTrainValue)
		{
			++iRow;
		}

		// The last star has no next one to fill, so its gauge shows full.
		float fPercent = 100.0f;
		if (iRow + 1 < rows.Count)
		{
			fPercent = (iTrainValue - rows[iRow].cumulativePoint) * 100.0f / rows[iRow + 1].needPoint;
		}

		if (starBg != null)
		{
			starBg.spriteName = "03_ML_Up_Num_0" + (rows[iRow].colorOfStar + 1);
		}
		if (starDigit != null)
		{
			starDigit.text = rows[iRow].step.ToString();
		}
		if (gauge != null)
		{
			gauge.fillAmount = fPercent / 100.0f;
		}
		if (gaugeDigit != null)
		{
			gaugeDigit.text = fPercent.ToString("#0.00") + "%";
		}
	}
}
