/*
 * Full-screen world map menu that lets the player browse regions in a carousel and travel to an
 * unlocked one. Initialize finds the carousel and picks the player's current region. OpenInternal
 * subscribes to carousel events and moves to a region, and CloseInternal removes the same
 * handlers. Each carousel index change updates _currentRegion along with the title, lock and quest
 * markers. Clicking an unlocked region other than the current one stores it in the player's
 * progression and loads the world scene.
 */
using System.Linq;
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

public class UIWorldOverviewMenuComponent : UIBaseFullscreenPanelComponent
{
	[SerializeField]
	private UILocalize _titleLabel;
	[SerializeField]
	private GameObject _encountersRoot;
	[SerializeField]
	private GameObject _mainQuestMarker;
	[SerializeField]
	private GameObject _sideQuestMarker;
	[SerializeField]
	private GameObject _bothQuestMarker;
	[SerializeField]
	private GameObject _noQuestMarker;
	[SerializeField]
	private GameObject _lockedRoot;
	[SerializeField]
	private GameObject _leftArrowGo;
	[SerializeField]
	private GameObject _rightArrowGo;
	[SerializeField]
	private GameObject _fullScreenInput;
	[SerializeField]
	private UIButton _backButton;
	
	private UIWorldCarouselComponent _carousel;
	
	private Region _currentRegion;

	/// <summary>
	/// Cleared by EnableDrag so that OnDrag and OnPress ignore input.
	/// </summary>
	private bool _canDrag = true;
	
	public override MenuType MenuType 
	{ 
		get { return MenuType.WorldOverview; }
	}
	
	public void Initialize()
	{
		_carousel = RegisterComponent.GetComponent<UIWorldCarouselComponent>("WorldOverviewCarousel");
		_carousel.Initialize();

		// FirstOrDefault leaves null when no region matches, and OnClick returns early in that
		// case.
		_currentRegion = DataManager.Instance.RegionDatabase.Regions.FirstOrDefault(reg => reg.Type == DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);
		
		// Default back to non interactive
		gameObject.collider.enabled = false;
	}
	
	public void Refresh()
	{
		_carousel.Refresh();
	}
	
	protected override void OpenInternal()
	{
		_carousel.Show();
		_carousel.IndexChangedEvent += HandleIndexChangedEvent;
		_carousel.UnlockAnimStarted += UnlockAnimStarted;
		_carousel.UnlockAnimEnded += UnlockAnimEnded;
		_carousel.ShowActiveRegionBoat(_currentRegion);
		
		// The collider receives drag, press and click input only while the menu is open.
		gameObject.collider.enabled = true;
		
		// Check if we have a new region to unlock
		var hasUnlockedRegions = DataManager.Instance.CurrentPlayer.Progression.UnlockedRegionsToShow.Count() > 0;
		var hasSeenTutorial = DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedContains(PointerTutorial.WorldOverviewMainButton);

		// A region waiting to be revealed replaces the current one as the carousel target, but
		// only once that tutorial has been completed.
		if (hasUnlockedRegions && hasSeenTutorial)
		{
			var regionType = DataManager.Instance.CurrentPlayer.Progression.UnlockedRegionsToShow.First(); // First() as only need to crack one new region open at any time

			_currentRegion = DataManager.Instance.RegionDatabase.Regions.Find(region => region.Type == regionType);
		}

		// The handlers are attached before this call, so any index change it raises is handled.
		_carousel.MoveToRegion(_currentRegion);

		Messenger.Default.Send(new OnWorldNavigationOpenEvent());
	}
	
	protected override void CloseInternal()
	{
		Close();
		
		// Removes the same handlers added in OpenInternal so that repeated openings do not stack
		// them.
		_carousel.IndexChangedEvent -= HandleIndexChangedEvent;
		_carousel.UnlockAnimStarted -= UnlockAnimStarted;
		_carousel.UnlockAnimEnded -= UnlockAnimEnded;
		_carousel.Hide();
		
		gameObject.collider.enabled = false;
	}
	
	private void OnDrag(Vector2 delta)
	{
		// The delta is divided by the screen width, so 540 px on a 1080 px wide screen gives 0.5.
		if (_canDrag && _carousel != null)
		_carousel.ApplyDelta(delta.x/Screen.width);
	}
	
	private void OnPress(bool pressed)
	{
		if (_canDrag && _carousel != null)
			_carousel.IsDragging = pressed;
	}
	
	private void RefreshRegionEntities()
	{
		bool unlocked = DataManager.Instance.CurrentPlayer.Progression.IsRegionUnlocked(_currentRegion.Type);
		
		// Locked regions show a generic title key instead of their own name.
		_titleLabel.key = unlocked ? _currentRegion.Localization.Name : "UI_WorldMap_Uncharted_Label";
		_titleLabel.Localize();
		
		// Locked/unlocked root windows
		_lockedRoot.SetActive(!unlocked);
		_encountersRoot.SetActive(unlocked);

		if (unlocked)
		{
			// The count is 1 only when a current main quest exists and its first location is in
			// this region. The side and both markers are always hidden here.
			int mainQuestsCount = DataManager.Instance.QuestDatabase.GetCurrentMainQuestEntity() != null
			                      && DataManager.Instance.QuestDatabase.GetCurrentMainQuestEntity().Locations[0].Region == _currentRegion.Type ? 1 : 0;
			
			// Show the correct quests marker
			_mainQuestMarker.SetActive(mainQuestsCount > 0);
			_sideQuestMarker.SetActive(false);
			_bothQuestMarker.SetActive(false);
			_noQuestMarker.SetActive(mainQuestsCount == 0);
		}
	}
	
	private void HandleIndexChangedEvent(int index)
	{
		// The carousel index is used directly as an index into Regions, so both must keep the same
		// order.
		_currentRegion = DataManager.Instance.RegionDatabase.Regions[index];
		
		RefreshRegionEntities();
	}
	
	private void UnlockAnimStarted()
	{
		// During the unlock animation the back button is disabled and _fullScreenInput is active;
		// UnlockAnimEnded reverses both.
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(false);
		_fullScreenInput.SetActive(true);
	}
	
	private void UnlockAnimEnded()
	{
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(true);
		_fullScreenInput.SetActive(false);
	}
	
	public void OnClick()
	{
		// Not allowed to click
		if (_currentRegion == null)
			return;
		
		// Not allowed to click on locked regions
		if (!DataManager.Instance.CurrentPlayer.Progression.IsRegionUnlocked(_currentRegion.Type))
			return;
		
		// The player travels only when the region changes; picking the current region just closes
		// the menu.
		if (DataManager.Instance.CurrentPlayer.Progression.CurrentRegion != _currentRegion.Type)
		{
			DataManager.Instance.CurrentPlayer.Progression.CurrentRegion = _currentRegion.Type;
			LoadingScreenManager.Instance.ShowLoadingScreen();
			SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
			// The new region is stored in progression before the loader scene is loaded
			// additively.
			new Task(SceneLoader.LoadAdditive(Scene.WorldLoaderScene), true);
		}
		
		Close();
	}
	
	public void OnLeftArrowClicked()
	{
		_carousel.MoveLeft();
	}
	
	public void OnRightArrowClicked()
	{
		_carousel.MoveRight();
	}
	
	public void EnableDrag(bool enable)
	{
		_canDrag = enable;
	}
	
	public void EnableBackButton(bool enable)
	{
		_backButton.isEnabled = enable;
	}
	
	public void EnableArrows(bool enable)
	{
		_leftArrowGo.SetActive(enable);
		_rightArrowGo.SetActive(enable);
	}
}
