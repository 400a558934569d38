/*
 * Shows one character at a time from the list given to Show, with previous and next buttons and
 * swipes that wrap around that list. ShowCharacter initializes the sheet and the train, skills and
 * equipment sections, which map to tabs 0, 1 and 2. It also shows the character in the tavern
 * scene and fills the next-skin card. UpdateSections refreshes these parts after changes,
 * re-renders the tavern character only when cached skin or weapon visuals differ, and queues a
 * floating label for each stat whose displayed value changed; a coroutine plays those labels one
 * at a time. The public Enable methods let outside code lock buttons, tabs, notifiers and swiping.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.AssetBundles;
using PathologicalGames;

public class UICharacterScreenDetailsComponent : MonoBehaviour
{
	// ====================================================================================================================
	// Serialized Fields
	// ====================================================================================================================
	[SerializeField]
	private UIButton _previousButton;
	[SerializeField]
	private UIButton _nextButton;
	[SerializeField]
	private UIButton _backButton;
	[SerializeField]
	private UITabController _tabController;
	[SerializeField]
	private UILabel _titleLabel;
	[SerializeField]
	private UICharacterScreenDetailsSheetComponent _characterSheetPrefab;
	[SerializeField]
	private Transform _characterSheetAnchor;
	[SerializeField]
	private FullScreenSwipeRecognizerComponent _swipeRecognizer;
	[Header("Sections")]
	[SerializeField]
	private UICharacterScreenDetailsTrainComponent _trainComponent;
	[SerializeField]
	private UICharacterScreenDetailsSkillsComponent _skillsComponent;
	[SerializeField]
	private UICharacterScreenDetailsEquipmentComponent _equipmentComponent;
	
	// Character Sheet
	Character _character;
	/// <summary>
	/// Created once in Awake from the prefab and re-initialized for each character.
	/// </summary>
	UICharacterScreenDetailsSheetComponent _sheetComponent;

	// Next Skin
	[Header("Next Character Skin")]
	[SerializeField]
	private GameObject _skinCardGO;
	[SerializeField]
	private UISprite _skinCardFrameSprite;
	[SerializeField]
	private UISprite _skinCardBGSprite;
	[SerializeField]
	private UITexture _skinCardPortraitTexture;
	[SerializeField]
	private AttributeTooltipable _skinCardTooltipable;

	// Bonus Display
	[Header("Bonus Display")]
	[SerializeField]
	private UIAttributeBonusComponent _attributeBonusPrefab;
	[SerializeField]
	private float _attributeBonusStatDelay;
	[SerializeField]
	private Transform _attributeBonusAnchor;
	/// <summary>
	/// Bonus texts waiting to be shown; ShowBonusStats drains the queue.
	/// </summary>
	Queue<string> _bonusToShow = new Queue<string>();

	/// <summary>
	/// Index into _allCharacters; it is -1 if Show could not find the character.
	/// </summary>
	int _currentCharacterIndex;
	UITavern _tavern;

	List<Character> _allCharacters;

	/// <summary>
	/// Cached skin index and weapon visuals; UpdateSections compares against them to decide how
	/// much of the tavern character to redraw.
	/// </summary>
	int _charcterSkinIndex;
	GearVisual _meleeGearVisual;
	GearVisual _rangedGeadVisual;
	bool _canSwipe = true;
	
	/// <summary>
	/// Baseline stats from the last ShowCharacter or UpdateSections call; differences from it
	/// produce the bonus labels.
	/// </summary>
	CombatStats _currentCombatStats;
	UICharacterScreenDetailsBackEvent _backEvent = new UICharacterScreenDetailsBackEvent();
	Task _showBonusTask;

	// ====================================================================================================================
	// Public Properties
	// ====================================================================================================================
	public UICharacterScreenDetailsBackEvent BackEvent
	{
		get
		{
			return _backEvent;
		}
	}

	// ====================================================================================================================
	// MonoBehaviour
	// ====================================================================================================================
	void Awake()
	{
		// The sheet is instantiated once here and reused for every character.
		_sheetComponent = Instantiate(_characterSheetPrefab) as UICharacterScreenDetailsSheetComponent;
		_sheetComponent.transform.ReParent(_characterSheetAnchor);

		_tabController.TabSelected.AddListener(SelectTab);
		// All three sections start active; SelectTab later leaves only the chosen section active.
		_trainComponent.gameObject.SetActive(true);
		_skillsComponent.gameObject.SetActive(true);
		_equipmentComponent.gameObject.SetActive(true);

		_swipeRecognizer.SwipeEvent.AddListener(OnSwipe);
	}

	void Start()
	{
		// The swipe recognizer is given the camera found by the "UI_Camera" tag.
		_swipeRecognizer.Init(GameObject.FindGameObjectWithTag("UI_Camera").camera);
	}

	void OnDestroy()
	{
		_tabController.TabSelected.RemoveListener(SelectTab);
		_tabController.Clear();
		_swipeRecognizer.SwipeEvent.RemoveListener(OnSwipe);
	}

	// ====================================================================================================================
	// Public Methods
	// ====================================================================================================================
	public void Show(Character character, List<Character> allCharacters)
	{
		_tavern = RegisterComponent.GetComponent<UITavern>("Tavern3D");
		_allCharacters = allCharacters;
		_currentCharacterIndex = _allCharacters.FindIndex(c => c.Id == character.Id);

		// The view is activated before ShowCharacter fills it, and tab 0 is selected afterwards.
		gameObject.SetActive(true);

		ShowCharacter(character);
		_tabController.OnTabClicked(0);
	}

	public void UpdateCharacterSheet()
	{
		_sheetComponent.UpdateCharacter();
	}

	// ====================================================================================================================
	// Private Methods
	// ====================================================================================================================
	private void ShowCharacter(Character character)
	{
		_character = character;

		_sheetComponent.Init(_character);
		_trainComponent.Init(_character);
		_skillsComponent.Init(_character);
		_equipmentComponent.Init(_character);

		InitializeTabs();
		UpdateNextSkinCard();
		UpdateCharacterVisuals();
		UpdateTabsNotifier();

		_currentCombatStats = character.GetCombatStats();
		_bonusToShow.Clear();
		if (_showBonusTask != null)
		{
			_showBonusTask.Stop();
			_showBonusTask = null;
		}

		// Characters outside the crew are forced back to tab 0, because their skills and equipment
		// tabs are disabled.
		if (!_character.InCrew)
			_tabController.OnTabClicked(0);
	}

	/// <summary>
	/// A skin change triggers a full re-render, which also re-caches the weapon visuals. Otherwise,
	/// a weapon visual change only asks the tavern to update the equipped weapons.
	/// </summary>
	public void UpdateSections()
	{
		_sheetComponent.UpdateCharacter();
		_trainComponent.UpdateCharacter();
		_skillsComponent.UpdateCharacter();
		_equipmentComponent.UpdateCharacter();

		if (_charcterSkinIndex != _character.CurrentGearSet.SkinIndex)
			UpdateCharacterVisuals();
		else if (_meleeGearVisual != _character.GearSetController.MeleeGearVisual ||
			     _rangedGeadVisual != _character.GearSetController.RangedGearVisual)
		{
			_tavern.UpdateEquippedWeapons();
			_meleeGearVisual = _character.GearSetController.MeleeGearVisual;
			_rangedGeadVisual = _character.GearSetController.RangedGearVisual;
		}
		UpdateNextSkinCard();

		// Show Bonus
		CombatStats newCombatStats = _character.GetCombatStats();


		// Example: if a stat's displayed value goes from 120 to 135, dif is 15 and is formatted
		// into that stat's localized upgrade text. Stats with no UI info produce no label.
		foreach (StatsType statsType in System.Enum.GetValues(typeof(StatsType)))
		{
			var dif = newCombatStats.GetStatDisplayFormated(statsType) - _currentCombatStats.GetStatDisplayFormated(statsType);
			if(dif != 0)
			{
				var statsTypeInfo = DataManager.Instance.GameConfiguration.UIConfiguration.GetStatsTypeInfo(statsType);
				if(statsTypeInfo != null)
					_bonusToShow.Enqueue(string.Format(Localization.GetString(statsTypeInfo.UpgradeDescLocKey), dif));
			}
		}
		_currentCombatStats = newCombatStats;

		// A coroutine that is still running keeps draining the queue and also picks up the newly
		// added texts.
		if (_showBonusTask == null || !_showBonusTask.Running)
			_showBonusTask = new Task(ShowBonusStats());
		
		UpdateTabsNotifier();
	}

	/// <summary>
	/// Tab indices 0, 1 and 2 map to train, skills and equipment, the same as in SelectTab.
	/// </summary>
	private void UpdateTabsNotifier()
	{
		_tabController.UpdateNotifier(0, _trainComponent.IsNotifierActive());
		_tabController.UpdateNotifier(1, _skillsComponent.IsNotifierActive());
		_tabController.UpdateNotifier(2, _equipmentComponent.IsNotifierActive());
	}

	/// <summary>
	/// _tavern is null until the first Show call, hence the null check.
	/// </summary>
	public void Hide()
	{
		gameObject.SetActive(false);
		_trainComponent.ClearBeam();
		if (_tavern != null)
			_tavern.HideCharacter();
	}

	/// <summary>
	/// Scans gear sets from GearSetLevel upward for the first one with a different skin. Example:
	/// current skin 1, GearSetLevel 3, sets 3 and 4 on skin 1 and set 5 on skin 2, so the card
	/// shows set 5's skin. If there is no such set, the card is hidden.
	/// </summary>
	private void UpdateNextSkinCard()
	{
		int currentSkinIndex = _character.CurrentGearSet.SkinIndex;
		GearSet nextSkinGearSet = null;
		for (int i = _character.GearSetLevel; i < _character.GearSets.Count; i++)
		{
			if (_character.GearSets[i].SkinIndex != currentSkinIndex)
			{
				nextSkinGearSet = _character.GearSets[i];
				break;
			}
		}

		if (nextSkinGearSet != null)
		{
			_skinCardGO.SetActive(true);

			var skin = _character.GetSkinForGearSet(nextSkinGearSet);
			AttributeTooltipInfo attributeTooltipInfo = new AttributeTooltipInfo() { Title = Localization.GetString(skin.TitleLocKey), Description = TooltipHelper.GetCharacterSkinDescription(_character, skin, true) };
			_skinCardTooltipable.Init(attributeTooltipInfo);
			
			_skinCardFrameSprite.spriteName = SpriteInfos.GetCardFrameForRarity(_character.Rarity);
			_skinCardBGSprite.spriteName = SpriteInfos.GetCardBackgroundForRarity(_character.Rarity);
			_skinCardPortraitTexture.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, skin.CameoPortrait, typeof(Texture)) as Texture;
		}
		else
			_skinCardGO.SetActive(false);
	}

	/// <summary>
	/// Hides and then re-shows the character to rebuild it in the tavern, then caches the skin and
	/// weapons for UpdateSections.
	/// </summary>
	private void UpdateCharacterVisuals()
	{
		_tavern.HideCharacter();
		_tavern.ShowCharacter(_character);
		_titleLabel.text = Localization.GetString(_character.Localization.Name);

		_charcterSkinIndex = _character.CurrentGearSet.SkinIndex;
		_meleeGearVisual = _character.GearSetController.MeleeGearVisual;
		_rangedGeadVisual = _character.GearSetController.RangedGearVisual;
	}

	/// <summary>
	/// Only the selected section stays active. The equipment grid is refreshed each time its tab
	/// opens, and the change is broadcast on Messenger.
	/// </summary>
	private void SelectTab(int tabIndex)
	{
		_trainComponent.gameObject.SetActive(tabIndex == 0);
		_skillsComponent.gameObject.SetActive(tabIndex == 1);
		_equipmentComponent.gameObject.SetActive(tabIndex == 2);
		if (tabIndex == 2)
			_equipmentComponent.RefreshImpactsGrid();
		Messenger.Default.Send(new CharacterScreenTabChangedEvent());
	}
	
	// ====================================================================================================================
	// NGUI Events
	// ====================================================================================================================
	public void OnBackClicked()
	{
		_backEvent.Invoke();
	}
	
	/// <summary>
	/// Stepping back from index 0 wraps to the last character.
	/// </summary>
	public void OnPreviousClicked()
	{
		_currentCharacterIndex--;
		if (_currentCharacterIndex < 0)
			_currentCharacterIndex = _allCharacters.Count - 1;
		ShowCharacter(_allCharacters[_currentCharacterIndex]);
	}
	
	/// <summary>
	/// Stepping past the last character wraps to index 0.
	/// </summary>
	public void OnNextClicked()
	{
		_currentCharacterIndex++;
		if (_currentCharacterIndex > _allCharacters.Count - 1)
			_currentCharacterIndex = 0;
		ShowCharacter(_allCharacters[_currentCharacterIndex]);
	}

	
	// ====================================================================================================================
	// Coroutines
	// ====================================================================================================================
	IEnumerator ShowBonusStats()
	{
		while (_bonusToShow.Count > 0)
		{
			var bonus = PoolManager.Pools[Pools.WorldUI].Spawn(_attributeBonusPrefab.transform).GetComponent<UIAttributeBonusComponent>();
			bonus.Init(_bonusToShow.Dequeue());
			bonus.transform.ReParent(_attributeBonusAnchor.transform);

			new Task(DespawnBonusStat(bonus));

			yield return new WaitForSeconds(_attributeBonusStatDelay);
		}
	}

	/// <summary>
	/// The label is returned to the WorldUI pool and re-parented under the pool's transform.
	/// </summary>
	IEnumerator DespawnBonusStat(UIAttributeBonusComponent bonusView)
	{
		yield return new WaitForSeconds(_attributeBonusStatDelay + .5f);
		PoolManager.Pools[Pools.WorldUI].Despawn(bonusView.transform);
		bonusView.transform.ReParent(PoolManager.Pools[Pools.WorldUI].transform);
	}

	// ====================================================================================================================
	// Tabs Logic
	// ====================================================================================================================
	private void InitializeTabs()
	{
		string forgeText = DataManager.Instance.CurrentPlayer.Progression.ForgeUnlocked ?
			Localization.GetString("UI_Crew_Tab_Equipment") :
			string.Format(Localization.GetString("UI_RankRequired"), DataManager.Instance.GameConfiguration.UnlockConfiguration.ForgeRank);
		bool forgeEnabled = DataManager.Instance.CurrentPlayer.Progression.ForgeUnlocked && _character.InCrew;
		bool skillsEnabled = _character.InCrew;
		_tabController.Initialize(
			tabText: new string[] { Localization.GetString("UI_Crew_Tab_Train"), Localization.GetString("UI_Crew_Tab_Skills"), forgeText },
			tabEnabled: new bool[] { true, skillsEnabled, forgeEnabled },
			selectFirstTab: false
			);
	}

	/// <summary>
	/// A right swipe goes to the previous character and a left swipe to the next; other directions
	/// are ignored, and every swipe is ignored while EnableSwipe(false) is in effect.
	/// </summary>
	public void OnSwipe(FullScreenSwipeRecognizerComponent.SwipeDirection swipeDirection)
	{
		if(_canSwipe)
		{
			if(swipeDirection == FullScreenSwipeRecognizerComponent.SwipeDirection.Right)
			{
				OnPreviousClicked();
			}
			else if(swipeDirection == FullScreenSwipeRecognizerComponent.SwipeDirection.Left)
			{
				OnNextClicked();
			}
		}
	}

	public void EnablePreviousButton(bool enable)
	{
		_previousButton.isEnabled = enable;
	}

	public void EnableNextButton(bool enable)
	{
		_nextButton.isEnabled = enable;
	}

	public void EnableBackButton(bool enable)
	{
		_backButton.isEnabled = enable;
	}

	public void EnableTabs(bool enable, List<int> tabsExceptionsIndexes)
	{
		_tabController.EnableTabs(enable, tabsExceptionsIndexes);
	}

	/// <summary>
	/// Arguments are passed in the controller's order: index first, then the flag.
	/// </summary>
	public void EnableNotifier(bool enable, int index)
	{
		_tabController.UpdateNotifier(index, enable);
	}

	public void EnableSwipe(bool enable)
	{
		_canSwipe = enable;
	}
}
