/*
 * Builds and shows a scrolling list of ways to get a character or a weapon: loot pack cells, a
 * forge cell and quest encounter cells, each taken from the WorldUI pool and parented under one
 * table. Open fills the list in a fixed order (gacha, then forge, then fights), and OpenRoot then
 * lays out the table, refreshes the currency bar, registers for the back button and announces the
 * opening. Close is also reached from the back button and from the dispatcher's forge, menu and
 * prefight events; it despawns every cell and hides the root. The Enable methods and CenterOnForge
 * act on the cells of the list that is open.
 */
using System;
using UnityEngine;

using System.Collections.Generic;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;
using System.Linq;
using Lorrorio.SabersEdge.WorldMap;

namespace Lorrorio.SabersEdge
{
	/// <summary>
	/// This class is attached to the screen prefab. It is used to feed the screen from data, handle button inputs and activate required game objects.
	/// </summary>
	public class UIItemFinderScreenComponent : MonoBehaviour, IBackButtonListener
	{
		#region Fields from the inspector
		
		[SerializeField]
		private GameObject _root;
				
		[SerializeField]
		private UIFullScreenInputComponent _inputBlocker;
		
		[SerializeField]
		private UITable _table;
		
		[SerializeField]
		private UIScrollView _scrollView;

		[SerializeField]
		private UIButton _closeButton;

		[SerializeField]
		private UILabel _automatonsLabel;

		[SerializeField]
		private UILabel _energyLabel;
		
        // a prefab representing a cell of the table (each quest is displayed in cells)
        [SerializeField]
        private UIQuestNavigationCellView _questNavigationViewPrefab;
		
		[SerializeField]
		private UIItemFinderCellView _itemFinderViewPrefab;
		
		#endregion Fields from the inspector
		
		#region Private fields

		/// <summary>
		/// Cells of the open list. ClearView returns them to the pool and empties both lists. Their
		/// combined count gives each new cell its row number.
		/// </summary>
		List<UIQuestNavigationCellView> _questCells = new List<UIQuestNavigationCellView>();
		List<UIItemFinderCellView> _finderCells = new List<UIItemFinderCellView>();

        IWorldMapEventDispatcher _worldMapEventDispatcher;

		/// <summary>
		/// Values kept from the weapon Open call and read later by AddForge and OnGotoForge. The
		/// character Open sets the weapon type to null.
		/// </summary>
		WeaponType _searchedWeaponType;
		RarityLevel _searchedRarity;
		int _requiredCount;

		/// <summary>
		/// The last gacha cell and the forge cell that were added, kept so the Enable methods and
		/// CenterOnForge can reach them.
		/// </summary>
		UIItemFinderCellView _gachaCell;
		UIItemFinderCellView _forgeCell;

		#endregion
		
		#region Public methods/properties
		
		/// <summary>
		/// Assigning a dispatcher subscribes handlers to its forge, menu and prefight events, so
		/// the value must not be null. OnDestroy removes the same three listeners.
		/// </summary>
		public IWorldMapEventDispatcher WorldMapEventDispatcher
		{
			get { return this._worldMapEventDispatcher; }
			set 
			{
				_worldMapEventDispatcher = value;
				_worldMapEventDispatcher.OnForgeOpened.AddListener(Close);
				_worldMapEventDispatcher.OnMenuOpen.AddListener(OnWorldMenuOpen);
				_worldMapEventDispatcher.OnPrefightOpened.AddListener(OnPrefightOpened);
			}
		}

		void Start()
		{
			_root.SetActive(false);
		}

		void OnDestroy()
		{
			if (_worldMapEventDispatcher != null)
			{
				_worldMapEventDispatcher.OnForgeOpened.RemoveListener(Close);
				_worldMapEventDispatcher.OnMenuOpen.RemoveListener(OnWorldMenuOpen);
				_worldMapEventDispatcher.OnPrefightOpened.RemoveListener(OnPrefightOpened);
			}
		}

		public void Open(Character character)
		{
			_searchedWeaponType = null;
			AddGacha(p => p.YieldsCharacter(character));
			AddFights(r => r.YieldsCharacter(character));
			OpenRoot();
			SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
		}

		/// <summary>
		/// Unlike the character overload, this one adds the forge cell and matches fight rewards on
		/// both weapon type and rarity.
		/// </summary>
		public void Open(WeaponType weaponType, RarityLevel rarity, int requiredCount)
		{
			_searchedWeaponType = weaponType;
			_searchedRarity = rarity;
			_requiredCount = requiredCount;
			AddGacha(p => p.YieldsItem(weaponType));
			AddForge();
			AddFights(r => r.YieldsItem(weaponType, rarity));
			OpenRoot();
		}

		private void OpenRoot()
		{
			_root.SetActive(true);

            _table.Reposition();
            // Disable / Enable to trigger the OnEnable event on the table.
            // This will reorder the cells by their initialization order (Only then calculate size / get bounds).
            // Implies that we indeed add them by priority order.
            this._table.gameObject.SetActive(false);
            this._table.gameObject.SetActive(true);
            
			UpdateCurrencyBar();
            this._scrollView.ResetPosition();
            SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new ItemFinderOpenedEvent());
		}

		public void Close()
		{
			ClearView();
			_root.SetActive(false);
			
			SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
			GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new ItemFinderClosedEvent());
		}

		private void OnPrefightOpened()
		{
			Close();
		}

		private void OnWorldMenuOpen( MenuType type )
		{
			Close();
		}

		private void UpdateCurrencyBar()
		{
			_automatonsLabel.text = DataManager.Instance.CurrentPlayer.Inventory.Currency.Automaton.ToString();
			_energyLabel.text = DataManager.Instance.CurrentPlayer.Inventory.Currency.Energy.ToString();
		}

		/// <summary>
		/// Row number for the next cell. With three cells already added it returns 3, and Init
		/// picks the interlaced colour because 3 % 2 is 1.
		/// </summary>
		private int VisualIndex
		{
			get 
			{
				return _questCells.Count + _finderCells.Count;
			}
		}

		/// <summary>
		/// Main quest encounters come from GameConfiguration.MainQuests and share one index that
		/// runs across all of them; the grouped main entities only decide whether that branch runs
		/// at all. Daily and side encounters are numbered from zero for each quest data entry. They
		/// are added only when some event's ValueId equals that entry's Id; otherwise they are
		/// skipped without using up an index.
		/// </summary>
		private void AddFights(Predicate<Reward> predicate)
		{
			var events = DataManager.Instance.EventDatabase.AllEvents;
			var quests = DataManager.Instance.QuestDatabase.QuestEntitiesData
				.Where(q => q.QuestType == QuestType.Main || q.QuestType == QuestType.Daily || q.QuestType == QuestType.Side)
				.GroupBy(
					e => e.QuestType
				);

			foreach(var questTypeGrouping in quests)
			{
				if(questTypeGrouping.Key == QuestType.Main)
				{
					int index = 0;
					foreach(var mainQuest in DataManager.Instance.GameConfiguration.MainQuests)
					{
						foreach(var encounter in mainQuest.Encounters)
						{
							AddFight(encounter, index++, predicate);
						}
					}
				}
				else
				{
					foreach(var questData in questTypeGrouping)
					{
						int index = 0;
						foreach(var quest in questData.Quests)
						{
							foreach(var encounter in quest.Encounters)
							{
								if (!events.Any(e => e.Event != null && e.Event.ValueId == questData.Id))
									continue;

									AddFight(encounter, index++, predicate);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Encounters without a reward are skipped before the predicate runs. Each accepted
		/// encounter gets a pooled cell whose click and server-call handlers are hooked up here and
		/// unhooked in ClearView.
		/// </summary>
		private void AddFight(Encounter encounter, int index, Predicate<Reward> predicate)
		{
			if (encounter.Reward == null)
				return;

			if(predicate.Invoke(encounter.Reward))
			{
				UIQuestNavigationCellView cell = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn(_questNavigationViewPrefab.transform).GetComponent<UIQuestNavigationCellView>();
				cell.transform.ReParent(_table.transform);

				cell.Initialize(encounter, index, VisualIndex, true);
				cell.OnButtonClicked += OnQuestCellButtonClicked;
				cell.OnServerCall += OnServerCall;
				cell.ParentTable = _table;

				_questCells.Add(cell);
			}
		}
		
		/// <summary>
		/// A pack with no matching event gets a normal cell. A pack with an event but no event info
		/// entry is skipped. Otherwise the cell is normal once the activation date has passed, and
		/// locked with the remaining time if it has not: activation at 12:00 with a server time of
		/// 11:30 gives a 30 minute timer.
		/// </summary>
		private void AddGacha(Predicate<LootPack> predicate)
		{
			var serverTime = TimeTracker.Instance.ServerTime;

			var events = ServiceLocator.Get<IDataService>().Events;
			var eventsInfos = DataManager.Instance.EventDatabase.AllEvents;

			var packs = ServiceLocator.Get<IDataService>().LootPacks.Where(p => predicate.Invoke(p)); 
			foreach(var pack in packs)
			{
				var packId = pack.Id;
				var packHasEvent = events.Any(e => e.ValueId == packId);

				UIItemFinderCellView cell;
				if(!packHasEvent)
				{
					cell = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn(_itemFinderViewPrefab.transform).GetComponent<UIItemFinderCellView>();
					cell.Init(pack.LocalizationInfo.Name, "UI_ItemFinder_Gacha_desc", pack.PreviewTextureName, VisualIndex);
				}
				else
				{
					var eventInfo = eventsInfos.FirstOrDefault(e => e.Event.ValueId == packId);
					if (eventInfo == null)
						continue;

					cell = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn(_itemFinderViewPrefab.transform).GetComponent<UIItemFinderCellView>();

					if (eventInfo.EventActivationDate < serverTime)
					{
						cell.Init(pack.LocalizationInfo.Name, "UI_ItemFinder_Gacha_desc", pack.PreviewTextureName, VisualIndex);
					}
					else
					{
						cell.InitLocked(pack.LocalizationInfo.Name, pack.PreviewTextureName, "UI_ItemFinder_Locked_desc", eventInfo.EventActivationDate - serverTime, VisualIndex);
					}
				}

				cell.transform.ReParent(_table.transform);
				// packId is declared inside the loop, so each cell's listener opens its own pack.
				cell.OnCellButtonClicked.AddListener(() => OnGotoGacha(packId));

				_finderCells.Add(cell);
				// After the loop this holds only the last pack cell that was added.
				_gachaCell = cell;

			}
		}

		/// <summary>
		/// The forge cell is added only when the forge is unlocked and a rarity other than NONE is
		/// being searched. Its notifier shows when the inventory can forge that type and rarity.
		/// </summary>
		private void AddForge()
		{
			if (!DataManager.Instance.CurrentPlayer.Progression.ForgeUnlocked)
				return;

			if (_searchedRarity != RarityLevel.NONE)
			{
				var forgeAvailable = DataManager.Instance.CurrentPlayer.Inventory.CanForge(_searchedWeaponType, _searchedRarity);

				var cell = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn(_itemFinderViewPrefab.transform).GetComponent<UIItemFinderCellView>();
				cell.transform.ReParent(_table.transform);
				cell.Init("UI_ItemFinder_Forge_title", "UI_ItemFinder_Forge_desc", "Tex_Events_IconFusion", VisualIndex, forgeAvailable);
				cell.OnCellButtonClicked.AddListener(OnGotoForge);

				_finderCells.Add(cell);
				_forgeCell = cell;
			}
		}

		/// <summary>
		/// Despawn all cells and reinitialize the state of the view.
		/// </summary>
		private void ClearView()
		{
			// despawn all cells managed from the app.
			for (int i=0; i<_questCells.Count; ++i)
			{
				// Each cell is moved back under the pool, unhooked and deactivated before Despawn,
				// so a cell that is spawned again carries no handlers from this screen.
				_questCells[i].transform.parent = PathologicalGames.PoolManager.Pools[Pools.WorldUI].transform;
				_questCells[i].OnButtonClicked -= OnQuestCellButtonClicked;
				_questCells[i].OnServerCall -= OnServerCall;
				_questCells[i].gameObject.SetActive(false);
				_questCells[i].Clean();
				PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(_questCells[i].transform); 
			}
			_questCells.Clear();
			
			for (int i=0; i<_finderCells.Count; ++i)
			{
				_finderCells[i].transform.parent = PathologicalGames.PoolManager.Pools[Pools.WorldUI].transform;
				_finderCells[i].gameObject.SetActive(false);
				_finderCells[i].OnCellButtonClicked.RemoveAllListeners();
				PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(_finderCells[i].transform); 
			}
			_finderCells.Clear();
			// With these set to null, EnableGachaCell, EnableForgeCell and CenterOnForge do
			// nothing until the list is filled again.
			_gachaCell = null;
			_forgeCell = null;
		}
		
		private void OnQuestCellButtonClicked(Encounter encounter)
		{
			if (_worldMapEventDispatcher != null)
			{
				_worldMapEventDispatcher.OnEncounterFightClicked.Invoke(encounter);
			}
		}

		/// <summary>
		/// Shows the full-screen input blocker while a cell's server call runs, and refreshes the
		/// currency labels when the call ends.
		/// </summary>
		private void OnServerCall(bool started)
		{
			_inputBlocker.gameObject.SetActive(started);
			if (!started)
			{
				UpdateCurrencyBar();
			}
		}

		/// <summary>
		/// Tells the loot view which pack to open, then asks the dispatcher for the loot menu.
		/// Without a dispatcher nothing happens.
		/// </summary>
		private void OnGotoGacha(string gachaId)
		{
			if (_worldMapEventDispatcher != null)
			{
                UIGatchaListComponent.OpenLootPackOnViewOpened(this, gachaId);
                _worldMapEventDispatcher.OnMenuButtonClicked.Invoke( MenuType.Loot );
			}
		}

		/// <summary>
		/// Acts only when the screen was opened for a weapon type. The upgrade panel is closed and
		/// then reopened with the searched type, rarity and required count.
		/// </summary>
		private void OnGotoForge()
		{
			var upgradePanel = RegisterComponent.GetComponent<UIUpgradePanelComponent>( "UpgradePanelComponent" );
			if (upgradePanel != null && _searchedWeaponType != null)
			{
				upgradePanel.Close();
				upgradePanel.Open(_searchedWeaponType, _searchedRarity, _requiredCount);
			}
		}


		#endregion		
		
		#region Implement IBackButtonListener
		
		public void OnBackButton()
		{
			Close();
		}
		
		#endregion Implement IBackButtonListener

		public void CenterOnForge()
		{
			if (_forgeCell != null)
			{
				_scrollView.CenterOnTargetInstantly(_forgeCell.transform, 0, -325);
			}
		}
				
		public void EnableEncounters(bool enable, bool forceShowAutomatonButtons)
		{
			foreach(var cell in _questCells)
			{
				cell.EnableButtons(enable, forceShowAutomatonButtons);
			}
		}

		public void EnableGachaCell(bool enable)
		{
			if (_gachaCell != null)
			{
				_gachaCell.EnableButton(enable);
			}
		}

		public void EnableForgeCell(bool enable)
		{
			if (_forgeCell != null)
			{
				_forgeCell.EnableButton(enable);
			}
		}

		public void EnableScrollView(bool enable)
		{
			_scrollView.enabled = enable;
		}

		public void EnableCloseButton(bool enable)
		{
			_closeButton.isEnabled = enable;
		}

	}
}
