/*
 * A world map button that lists active promotions. Update shows or hides it each frame based on
 * whether any promotion is active and whether the world map context allows it, and it refreshes
 * the shortest remaining time. Clicking expands one row per visible promotion, sorted by time
 * left, or collapses them. The world map dispatcher's screen, prefight and enter events switch the
 * context flag.
 */
using System;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using System.Collections.Generic;
using UnityEngine;

public class UIPromotionButtonView : MonoBehaviour {

	[SerializeField]
	GameObject _buttonCellPrefab;

	List<UIPromotionButtonCellView> _buttonCells = new List<UIPromotionButtonCellView> ();

	[SerializeField]
	GameObject _buttonRoot;

	[SerializeField]
	GameObject _notifier;

	[SerializeField]
	UILabel _labelTimer;

	[SerializeField]
	UIButton _button;

	bool _isOpened;
	bool _isVisible;
	bool _canBeDisplayed = true;

	IWorldMapEventDispatcher _worldMapEventDispatcher;

	public virtual IWorldMapEventDispatcher WorldMapEventDispatcher
	{
		get{ return _worldMapEventDispatcher; }
		set
		{
			_worldMapEventDispatcher = value;
			_worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
			_worldMapEventDispatcher.OnEnterWorldMap.AddListener(OnEnterWorldMap);
			_worldMapEventDispatcher.OnPrefightOpened.AddListener(OnPrefightOpen);
		}
	}

	void OnDestroy()
	{
		if(_worldMapEventDispatcher != null)
		{
			_worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
			_worldMapEventDispatcher.OnEnterWorldMap.RemoveListener(OnEnterWorldMap);
			_worldMapEventDispatcher.OnPrefightOpened.RemoveListener(OnPrefightOpen);
		}
	}

	void Awake()
	{
		Hide();
	}

	void Update()
	{
		// The notifier and timer label follow whether any promotion is active, even while the
		// button itself is hidden.
		List<Promotion> promotions = SingletonBehaviour<PromotionManager>.Instance.GetActivePromotionsInDropList();

		bool hasPromotions = promotions.Count > 0;

		TimeSpan leastTimeLeft = TimeSpan.MaxValue;

		//Update button notifier
		_notifier.SetActive(hasPromotions);
		_labelTimer.gameObject.SetActive(hasPromotions);

		//If no promotion or not appropriate context, hide
		if(!hasPromotions || ! _canBeDisplayed)
		{
			if(_isVisible)
				Hide();

			return;
		}

		//else show
		if(!_isVisible)
			Show();

		//Update notifier time
		foreach(Promotion promotion in promotions)
		{
			// Only displayed promotions marked visible count; if none qualifies, leastTimeLeft
			// stays at TimeSpan.MaxValue.
			if(promotion.State != PromotionState.Display || !promotion.Data.IAPItem.VisibleInPromotion)
				continue;

			TimeSpan timeLeft = promotion.TimeLeft;

			if(promotion.State == PromotionState.Display && timeLeft < leastTimeLeft)
			{
				leastTimeLeft = timeLeft;
			}
		}

		_labelTimer.text = string.Format(Lorrorio.Localization.Localization.GetString("IAP_CharacterPromotion_Timer"), leastTimeLeft.Hours + leastTimeLeft.Days * 24, leastTimeLeft.Minutes);


		// Row timers are refreshed only while expanded, since the rows exist only then.
		if(_isOpened)
		{
			foreach(UIPromotionButtonCellView button in _buttonCells)
			{
				button.UpdateTime();
			}
		}
	}

	public void OnButtonClicked()
	{
		// Expanding needs at least one active promotion; any other click collapses, which does
		// nothing when not open.
		if(!_isOpened && SingletonBehaviour<PromotionManager>.Instance.GetActivePromotionsInDropList().Count > 0)
		{
			Expand();
		}
		else
		{
			Collapse();
		}
	}

	public void Collapse()
	{
		if(!_isOpened)
			return;

		foreach(UIPromotionButtonCellView obj in _buttonCells)
		{
			Destroy(obj.gameObject);
		}

		_buttonCells.Clear();
		_isOpened = false;
		_buttonRoot.transform.localPosition = Vector3.zero;
	}

	void Expand()
	{
		if(_isOpened)
			return;

		const float Separator = 74;

		List<Promotion> promotions = SingletonBehaviour<PromotionManager>.Instance.GetActivePromotionsInDropList();

		//Sort promotions on time left
		promotions.Sort((x,y)=>{ return x.TimeLeft.CompareTo(y.TimeLeft);});

		int count =0;
		// count grows only for shown rows, so rows sit 74 apart with no gaps: three rows land at
		// offsets 0, -74 and -148, leaving the root at -148 - 69 = -217.
		for(int i =0 ; i < promotions.Count ; ++i)
		{
			if(!promotions[i].Data.IAPItem.VisibleInPromotion)
				continue;

			GameObject cell = Instantiate(_buttonCellPrefab) as GameObject;
			UIPromotionButtonCellView promoView = cell.GetComponent<UIPromotionButtonCellView>();
			promoView.Initialize(promotions[i]);
			_buttonCells.Add(promoView);

			cell.ReParent(gameObject);

			cell.transform.localPosition = new Vector3(cell.transform.localPosition.x, cell.transform.localPosition.y - Separator * count, cell.transform.localPosition.z);

			//Move button root so background panel content button
			_buttonRoot.transform.localPosition = new Vector3(0, -Separator * count - 69, 0);
			count++;
		}

		_isOpened = true;
	}

	/// <summary>
	/// Opening a screen or the prefight hides the button from the next Update; entering the world
	/// map allows it again.
	/// </summary>
	void OnScreenOpened(MenuType menu)
	{
		_canBeDisplayed = false;
	}

	void OnPrefightOpen()
	{
		_canBeDisplayed = false;
	}

	void OnEnterWorldMap()
	{
		_canBeDisplayed = true;
	}

	void Show()
	{
		// The button appears only once progression has promotions unlocked; otherwise _isVisible
		// stays false and Update retries Show each frame.
		if(DataManager.Instance.CurrentPlayer.Progression.PromotionUnlocked)
		{
			_isVisible = true;
			_buttonRoot.SetActive(_isVisible);
		}
	}

	/// <summary>
	/// Collapses first so no rows remain while hidden.
	/// </summary>
	void Hide()
	{
		_isVisible = false;
		Collapse();
		_buttonRoot.SetActive(_isVisible);
	}

	public void EnableButton(bool enable)
	{
		_button.isEnabled = enable;
	}
}
