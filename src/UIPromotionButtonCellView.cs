/*
 * One row in the expanded promotion list: Initialize builds a banner prefix once, UpdateTime
 * appends the localized timer to it, and a click asks the manager to show the promotion as opened
 * from the button.
 */
using System;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UIPromotionButtonCellView : MonoBehaviour
{
	[SerializeField]
	Promotion _promotion;

    [SerializeField]
	UILabel _labelTimer;

	string _stringStart;

	public void OnButtonClicked()
	{
		SingletonBehaviour<PromotionManager>.Instance.ShowPromotion(_promotion,true);
	}

	public void UpdateTime()
	{
		TimeSpan timeLeftSpan = _promotion.TimeLeft;
		_labelTimer.text = _stringStart + string.Format(Localization.GetString("UI_Promotion_Timer"), timeLeftSpan.Hours + timeLeftSpan.Days * 24, timeLeftSpan.Minutes);
	}

	public void Initialize(Promotion promotion)
	{
		_promotion = promotion;

		// Ascend and character banners take the character name as argument; if no character is
		// found, _stringStart keeps its previous value.
		if(_promotion.Data.VisualType == PopupVisualType.Ascend || _promotion.Data.VisualType == PopupVisualType.Character)
		{
			Character tmp = promotion.Data.GetCharacterFromIAPReward();

			if(tmp == null)
			{
				return;
			}

			string characterName = Localization.GetString(tmp.Localization.Name);
			_stringStart = string.Format(Localization.GetString(_promotion.Data.IAPItem.IAPVisual.BannerText),characterName);
		}
		else
		{
			_stringStart = Localization.GetString(_promotion.Data.IAPItem.IAPVisual.BannerText);
		}
	}
}
