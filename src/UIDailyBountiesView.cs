/*
 * Fullscreen panel that lists only the daily bounties not yet claimed, using cells taken from a
 * pool. Opening the panel reports whether any bounty is ready to claim, rebuilds the list and
 * registers for the back button. A claim on a completed bounty goes to the game logic service
 * while an input blocker is up. On success the panel plays VFX and rebuilds after a delay; an
 * uncompleted bounty instead closes the panel and opens its related menu. Each frame Update
 * refreshes the countdown and rebuilds the list once the reset time has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using PathologicalGames;
using UnityEngine;

public class UIDailyBountiesView : UIBaseFullscreenPanelComponent, IBackButtonListener
{
	[SerializeField]
	private UILabel _timeLeftLabel;

	[SerializeField]
	private UIScrollView _scrollView;

	[SerializeField]
	private UIGrid _grid;

	[SerializeField]
	private GameObject _allBountiesClaimedLabel;

	[SerializeField]
	private GameObject _inputBlocker;

	[SerializeField]
	private UIButton _backButton;

	[SerializeField]
	private string _timeLeftLocKey;

	[SerializeField]
	private UIDailyBountiesCellView _dailyBountiesCellPrefab;

	[SerializeField]
	public List<ParticleSystem> _claimedVFXparticles;

	[SerializeField]
	public float _delayUpdateSkillUIvfx = 0.3f;

	private List<UIDailyBountiesCellView> _dailyBountiesCellViews = new List<UIDailyBountiesCellView>();

	/// <summary>
	/// Stores the last SetScrollViewEnabled value, so cells spawned by later rebuilds get the same
	/// button state.
	/// </summary>
	private bool _shouldShowGoButtons = true;

	public override MenuType MenuType
	{
		get
		{
			return global::MenuType.Bounties;
		}
	}

	void IBackButtonListener.OnBackButton()
	{
		OnBackButton();
	}

	protected override void OpenInternal()
	{
		base.OpenInternal();
		// Reports true when at least one bounty is completed but not yet claimed.
		DataTracker.Instance.OnEnterBountyScreen(SingletonBehaviour<DailyBountiesManager>.Instance.CurrentDailyBounties.Any((DailyBounty b) => b.Completed && !b.Claimed));
		ResetBounties();
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
	}

	public void ResetBounties()
	{
		new Lorrorio.Core.Task(ResetBountiesTask(), true);
	}

	public IEnumerator ResetBountiesTask()
	{
		Transform parent = _grid.transform;
		// Returns every old cell to the pool before the list is cleared and refilled.
		List<UIDailyBountiesCellView>.Enumerator enumerator = _dailyBountiesCellViews.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				enumerator.Current.gameObject.Recycle();
			}
		}
		finally
		{
			enumerator.Dispose();
		}
		_dailyBountiesCellViews.Clear();
		bool allClaimed = true;
		foreach (DailyBounty bounty in SingletonBehaviour<DailyBountiesManager>.Instance.CurrentDailyBounties)
		{
			if (!bounty.Claimed)
			{
				allClaimed = false;
				UIDailyBountiesCellView cellView = PoolManager.Pools[Pools.WorldUI].Spawn(_dailyBountiesCellPrefab).GetComponent<UIDailyBountiesCellView>();
				cellView.DailyBounty = bounty;
				cellView.SetClaimButtonEnabled(_shouldShowGoButtons);
				cellView.OnBountyClaimed = OnBountyClaimed;
				// Removing before adding keeps a reused pooled cell from being subscribed twice.
				DataDocumentManager.Instance.OnFactionMatchedAgainstFinished -= cellView.OnFactionMatchedAgainstFinished;
				DataDocumentManager.Instance.OnFactionMatchedAgainstFinished += cellView.OnFactionMatchedAgainstFinished;
				cellView.Init();
				VictorGameObjectExtensions.ReParent(cellView.transform, parent);
				_dailyBountiesCellViews.Add(cellView);
			}
		}
		_allBountiesClaimedLabel.SetActive(allClaimed);
		_grid.Reposition();
		_scrollView.ResetPosition();
		// All work happens before the first yield, so the rebuild completes in one step.
		yield break;
	}

	private void OnBountyClaimed(UIDailyBountiesCellView bounty)
	{
		// Completed bounties are claimed; other bounties act as a shortcut to where they can be
		// progressed.
		if (bounty.DailyBounty.Completed)
		{
			_inputBlocker.SetActive(true);
			bounty.EnableWaitingForResponseComponent(true);
			ServiceLocator.Get<IGameLogicService>().ClaimDailyBountyReward(bounty.DailyBounty.Id, delegate(GameLogicResult result)
			{
				if (result == GameLogicResult.Success)
				{
					bounty.DailyBounty.Claim();
					OnClaimSuccess();
				}
				else
				{
					// On failure the blocker is released here; on success WaitForClaimedVFX
					// releases it after the delay.
					_inputBlocker.SetActive(false);
				}
				bounty.EnableWaitingForResponseComponent(false);
			});
		}
		else
		{
			ShowMeBounty(bounty.DailyBounty.ShowMe);
		}
	}

	private void ShowMeBounty(DailyBountyShowMe showMe)
	{
		// Closes the panel first, so the chosen destination opens without this panel over it.
		Close();
		switch (showMe)
		{
		case DailyBountyShowMe.MainQuestMenu:
			ShowMeQuestType(QuestType.Main);
			break;
		case DailyBountyShowMe.SideQuestMenu:
			ShowMeQuestType(QuestType.Side);
			break;
		case DailyBountyShowMe.DailyQuestMenu:
			ShowMeQuestType(QuestType.Daily);
			break;
		case DailyBountyShowMe.RandomQuestMenu:
			ShowMeQuestType(QuestType.Random);
			break;
		case DailyBountyShowMe.MultiplayerMenu:
			ShowMeQuestType(QuestType.Multiplayer);
			break;
		case DailyBountyShowMe.Crew:
			_worldMapEventDispatcher.OnMenuButtonClicked.Invoke(global::MenuType.Crew);
			break;
		case DailyBountyShowMe.Gacha:
			_worldMapEventDispatcher.OnMenuButtonClicked.Invoke(global::MenuType.Loot);
			break;
		}
	}

	private void ShowMeQuestType(QuestType questType)
	{
		WorldDataComponent worldDataComponent = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
		// Picks the first world entity whose quest type matches. If none matches, nothing happens.
		WorldEntity worldEntity = worldDataComponent.Entities.FirstOrDefault((WorldEntity e) => e.QuestNavigationInfo.Data.QuestType == questType);
		if (worldEntity != null)
		{
			worldEntity.OnEntityClicked();
		}
	}

	private void OnClaimSuccess()
	{
		new SFXEvent(SFXEventType.SFXNormalSound, AudioSFXConstants.SFX_Skill_Increase, null).SendSFXEvent();
		PlayClaimedVFX();
		new Lorrorio.Core.Task(WaitForClaimedVFX(), true);
	}

	private void PlayClaimedVFX()
	{
		foreach (ParticleSystem claimedVFXparticle in _claimedVFXparticles)
		{
			claimedVFXparticle.Play();
		}
	}

	public IEnumerator WaitForClaimedVFX()
	{
		// Holds the blocker until the delay ends, then rebuilds, which drops the claimed bounty
		// from the list.
		yield return new WaitForSeconds(_delayUpdateSkillUIvfx);
		_inputBlocker.SetActive(false);
		ResetBounties();
	}

	private void Update()
	{
		DateTime serverTime = TimeTracker.Instance.ServerTime;
		// When server time passes the manager's reset time, this runs a refresh and a rebuild.
		if (serverTime > SingletonBehaviour<DailyBountiesManager>.Instance.NextReset)
		{
			SingletonBehaviour<DailyBountiesManager>.Instance.CheckForNewDaily(true);
			ResetBounties();
		}
		TimeSpan timeSpan = SingletonBehaviour<DailyBountiesManager>.Instance.NextReset - serverTime;
		// Casting TotalHours lets the hours go past 24. A span of 1 day, 2 h, 5 min and 3 s shows
		// as 26, 5 and 3.
		_timeLeftLabel.text = string.Format(Localization.GetString(_timeLeftLocKey), (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
	}

	protected override void CloseInternal()
	{
		base.CloseInternal();
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
		Messenger.Default.Send(new DailyBountiesViewClosedEvent());
	}

	public void SetScrollViewEnabled(bool enabled)
	{
		_scrollView.enabled = enabled;
		_shouldShowGoButtons = enabled;
		foreach (UIDailyBountiesCellView cellView in _dailyBountiesCellViews)
		{
			// Completed bounties keep their claim buttons as they are; only uncompleted ones
			// follow the flag.
			if (!cellView.DailyBounty.Completed)
			{
				cellView.SetClaimButtonEnabled(enabled);
			}
		}
	}

	public void EnableBackButton(bool enable)
	{
		_backButton.isEnabled = enable;
	}

	public GameObject GetDailyBountyViewClaimButtonGO(int index)
	{
		// An index past the end returns null instead of reaching into the list.
		if (_dailyBountiesCellViews.Count > index)
		{
			return _dailyBountiesCellViews[index].GetClaimButtonGO();
		}
		return null;
	}
}
