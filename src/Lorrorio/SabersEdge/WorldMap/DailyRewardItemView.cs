/*
 * Shows one row of the daily-reward calendar. A row shows either the reward's icon or, once
 * collected, a randomly chosen stamp. The static _previousStampIndex is shared by every row, so
 * two stamps picked one after another never use the same icon. Awake turns off each stamp's
 * Animator, so stamps shown by SetCardData stay still. PlayStampAnimation turns the Animator on
 * only for the stamp it plays, plays a sound partway through, and calls the callback when the
 * animation's full duration has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
	public class DailyRewardItemView : MonoBehaviour
	{
		[SerializeField]
		private UIRewardComponent _uiRewardComponent;

		[SerializeField]
		private UISprite _background;

		[SerializeField]
		private UISprite _highlightSprite;

		[SerializeField]
		private List<UISprite> _stampIcons;

		[SerializeField]
		private float _stampAnimDuration;

		[SerializeField]
		private float _stampSoundDelay = 0.4f;

		/// <summary>
		/// Static, so it carries the last picked stamp across all instances. The value -1 means
		/// none has been picked yet.
		/// </summary>
		private static int _previousStampIndex = -1;

		private Animator _animator;

		private void Awake()
		{
			for (int i = 0; i < _stampIcons.Count; i++)
			{
				((Behaviour)((Component)_stampIcons[i]).GetComponent<Animator>()).enabled = false;
			}
		}

		/// <summary>
		/// Even indexes show the background sprite, which gives alternating row stripes. Only one
		/// reward kind is displayed, chosen by this priority: doubloons, stones, the first positive
		/// custom currency, then the first character, gear or XP pack.
		/// </summary>
		public void SetCardData(int index, Reward reward, bool isCollected, bool isCurrent)
		{
			((Component)_background).gameObject.SetActive(index % 2 == 0);
			((Component)_highlightSprite).gameObject.SetActive(isCurrent);
			((Component)_uiRewardComponent).gameObject.SetActive(!isCollected);
			if (isCollected)
			{
				ShowStamp();
			}
			else if (reward.Currency.Doubloons > 0)
			{
				_uiRewardComponent.Init(CurrencyType.Doubloons, reward.Currency.Doubloons);
			}
			else if (reward.Currency.Stones > 0)
			{
				_uiRewardComponent.Init(CurrencyType.Stones, reward.Currency.Stones);
			}
			else if (reward.Currency.HasCustomCurrency())
			{
				_uiRewardComponent.Init(reward.Currency.CustomCurrencies.FirstOrDefault((KeyValuePair<CustomCurrency, int> kvp) => kvp.Value > 0));
			}
			else if (reward.RewardCharacters.Count > 0)
			{
				_uiRewardComponent.Init(reward.RewardCharacters[0]);
			}
			else if (reward.RewardGears.Count > 0)
			{
				_uiRewardComponent.Init(reward.RewardGears[0]);
			}
			else if (reward.RewardXpPacks.Count > 0)
			{
				_uiRewardComponent.Init(reward.RewardXpPacks[0]);
			}
		}

		private void ShowStamp()
		{
			// Redraws once on a repeat by stepping to the next icon and wrapping. With 3 icons,
			// previous 2 and a draw of 2, the result is (2+1)%3 = 0.
			int stampIndex = Lorrorio.Core.Randomizer.NextInt(0, _stampIcons.Count);
			if (DailyRewardItemView._previousStampIndex == stampIndex)
			{
				stampIndex = (stampIndex + 1) % _stampIcons.Count;
			}
			DailyRewardItemView._previousStampIndex = stampIndex;
			for (int i = 0; i < _stampIcons.Count; i++)
			{
				((Component)_stampIcons[i]).gameObject.SetActive(i == stampIndex);
			}
		}

		public void PlayStampAnimation(Action onComplete)
		{
			new Lorrorio.Core.Task(DoPlayStampAnimation(onComplete), true);
		}

		private IEnumerator DoPlayStampAnimation(Action onComplete)
		{
			ShowStamp();
			// ShowStamp has just stored its pick in _previousStampIndex, so this gets the Animator
			// of the stamp now visible.
			_animator = ((Component)_stampIcons[DailyRewardItemView._previousStampIndex]).GetComponent<Animator>();
			((Behaviour)_animator).enabled = true;
			_animator.SetTrigger("StampIt");
			yield return new WaitForSeconds(_stampSoundDelay);
			SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Fusion_Completed", null);
			sfxEvent.SendSFXEvent();
			// Waits out the rest, so onComplete fires _stampAnimDuration after the start. With 1.0
			// and a delay of 0.4, this second wait is 0.6.
			yield return new WaitForSeconds(_stampAnimDuration - _stampSoundDelay);
			onComplete();
		}
	}
}
