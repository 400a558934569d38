/*
 * Builds and drives the scrollable list of loot packs. Init blocks input and asks the game logic
 * service about the player's packs; on success it creates one slot per pack, sorts the slots by
 * grid index and parents them under the table. A slot click locks the list and forwards the pack,
 * the option and the free flag through PurchasePackClicked. The owner then calls
 * OnPurchaseRequestFinished to unlock it. Clean destroys every table child, so Init must run again
 * before reuse. Static helpers let another screen ask for a pack's drawer to open when the list
 * next finishes loading.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGatchaListComponent : MonoBehaviour
{
    [SerializeField]
    private UITable _table;
    [SerializeField]
    private UIGatchaListSlotComponent _gatchaPackPrefab;
    [SerializeField]
    private GameObject _gatchaPackDrawerBuffer;
    [SerializeField]
    private UIScrollView _scrollView;
    [SerializeField]
    private UIButton _backButton;
    [SerializeField]
    private UIFullScreenInputComponent _fullScreenBlocker;
    [SerializeField]
    private UIWaitingResponseComponent _waitingForResponseComponent;

    /// <summary>
    /// Created at field initialization, so listeners can be added before Init runs.
    /// </summary>
    private UIGatchaBackEvent _backEvent = new UIGatchaBackEvent();
    public UIGatchaBackEvent BackEvent { get { return _backEvent; } }

    /// <summary>
    /// The no-op default handler lets BuyPack raise the event with no subscribers and no null
    /// check.
    /// </summary>
    public event Action<LootPack, LootPackOption, bool> PurchasePackClicked = (a,b,c) => { };
    private List<UIGatchaListSlotComponent> _lootPacks;

    private void InitializeLootPackViews(IEnumerable<StoreLootpack> storeLootPacks)
    {
        // A new list on each build; slots from an earlier build leave the table only through
        // Clean.
        _lootPacks = new List<UIGatchaListSlotComponent>();

        _scrollView.ResetPosition();
        _table.Reposition();

        foreach (var lootPack in storeLootPacks)
        {
            // Until this tutorial is completed, packs whose static data has Visible false are
            // skipped; once it is completed, every returned pack gets a slot.
            if ( !DataManager.Instance.CurrentPlayer.Progression.HasCompletedTutorial( "7d76eaec-bb7c-4328-b2e8-b72fb7dd8383" ) )
            {
                var staticData = DataManager.Instance.LootDatabase.GetCurrentPlayerLootPacks().FirstOrDefault( p => p.Id == lootPack.PackId );
                if ( !staticData.Visible )
                    continue;
            }

            // The tick shows only for a pack with no special option where at least one default
            // option has a multiplayer cost the player can afford now.
            var showTickAtStart = lootPack.SpecialPurchaseOption == null && lootPack.DefaultPurchaseOptions.Any( o => o.LootPackOption.Cost.HasMultiplayer && DataManager.Instance.CurrentPlayer.Inventory.HasCurrency( o.LootPackOption.Cost ) );

            var slot = Instantiate(_gatchaPackPrefab) as UIGatchaListSlotComponent;
            slot.Init(lootPack, _table, showTickAtStart);
            slot.PurchasePackClicked += BuyPack;
            _lootPacks.Add(slot);
        }
        
        // Slots are created in the service's order and then sorted, so grid indices 2, 0, 1 are
        // parented in the order 0, 1, 2.
        _lootPacks = _lootPacks.OrderBy( p => p.LootPack.GridIndex ).ToList();

        foreach (var ldview in _lootPacks)
            ldview.transform.ReParent(_table.gameObject);

        // Sent even when no slot was kept, so a pending OpenLootPackOnViewOpened handler still
        // runs and unregisters.
        Messenger.Default.Send(new GachaScreenLoadedEvent());
        

        // With no packs the blocker is cleared here before returning.
        if (_lootPacks.Count == 0)
        {
            _fullScreenBlocker.gameObject.SetActive(false);
            return;
        }

        // The drawer buffer is parented after the last slot; then the table and the scroll view
        // are laid out again with every child present.
        var lootPackDrawerBufferInstance = Instantiate(_gatchaPackDrawerBuffer) as GameObject;
        lootPackDrawerBufferInstance.ReParent(_table.gameObject);
        _table.Reposition();
        _scrollView.ResetPosition();
        _fullScreenBlocker.gameObject.SetActive(false);
        
    }

    private void OnDestroy()
    {
        if ( _lootPacks != null )
        {
            foreach ( var pack in _lootPacks )
            {
                pack.PurchasePackClicked -= BuyPack;
            }

            _lootPacks.Clear();
        }
    }

    public void Init()
    {
        _fullScreenBlocker.gameObject.SetActive( true );

        var lootPacks = DataManager.Instance.LootDatabase.GetCurrentPlayerLootPacks();


        _waitingForResponseComponent.EnableWaiting( true );
        // The blocker stays on until the callback. On failure only the blocker is cleared and no
        // slots are built.
        ServiceLocator.Get<IGameLogicService>().RetrieveLootPacksInfo(lootPacks, (result, packInfos) =>
        {
            _waitingForResponseComponent.EnableWaiting( false );
            if (result != GameLogicResult.Success)
            {
                _fullScreenBlocker.gameObject.SetActive(false);
				return;
            }

            InitializeLootPackViews(packInfos);
        });
    }

    public List<UIGatchaListSlotComponent> GetLootPackDrawers()
    {
        // Null until the first successful load; OpenDrawer checks for that.
        return _lootPacks;
    }

	private void BuyPack(LootPack lootPack, LootPackOption option, bool freeExpectation)
    {
        // Input is blocked before the owner starts the purchase, so further clicks cannot reach
        // the slots.
        Lockdown();
        PurchasePackClicked(lootPack, option, freeExpectation);
    }

	public void Clean()
	{
        if (_table != null)
        {
            // This also destroys the drawer buffer; _lootPacks keeps its references until the next
            // build replaces the list.
            foreach (Transform t in _table.transform)
                Destroy(t.gameObject);
        }
	}

    public void OnBackButtonClicked()
    {
        BackEvent.Invoke();
    }

    public void OnPurchaseRequestFinished()
    {
        RemoveLockdown();
    }

    private void Lockdown()
    {
        _fullScreenBlocker.gameObject.SetActive( true );
    }

    private void RemoveLockdown()
    {
        _fullScreenBlocker.gameObject.SetActive( false );
        // The true argument includes inactive children, so every option's waiting state is reset,
        // even in closed drawers.
        var purchaseButtons = GetComponentsInChildren<UIGatchaPackOption>( true );
        foreach ( var purchaseButton in purchaseButtons )
        {
            purchaseButton.DisableWaiting();
        }
    }

    public void EnableScrollView(bool enable)
    {
        _scrollView.enabled = enable;
    }

    public void EnableBackButton(bool enable)
    {
        _backButton.isEnabled = enable;
    }

    public void ShowLootPack( string lootPackId )
    {
        var drawer = _lootPacks.FirstOrDefault( d => d.LootPack.Id == lootPackId );

        if ( drawer != null )
        {
            // Centers the matching drawer with a vertical offset of -270; if no id matches,
            // nothing moves.
            _scrollView.CenterOnTargetInstantly( drawer.transform, 0, -270 );
        }
    }

    public static void OpenLootPackOnViewOpened( object sender, string gachaId )
    {
        // Registered per sender; OpenDrawer unregisters at once, so only the next screen load
        // opens the drawer. The messenger keeps the closure alive until then (it holds actions
        // weakly, and a collection before the list loads would drop it).
        Messenger.Default.Register<GachaScreenLoadedEvent>( sender, ( gachaEvent ) =>
        {
            OpenDrawer( sender, gachaId );
        }, true );
    }

    private static void OpenDrawer( object sender, string gachaId )
    {
        // Removes every GachaScreenLoadedEvent handler registered for this sender, so the request
        // fires once.
        Messenger.Default.Unregister<GachaScreenLoadedEvent>( sender );
        var gatchaUI = RegisterComponent.GetComponent<UIGatchaListComponent>( "Prefab_Panel_GatchaList" );

        var drawers = gatchaUI.GetLootPackDrawers();
        if ( drawers != null )
        {
            var gachaView = drawers.FirstOrDefault( d => d.LootPack.Id == gachaId );
            if ( gachaView != null )
            {
                new Task( ToggleDrawerAfterFrames( gachaView ), true );
            }
        }
    }

    /// <summary>
    /// Waits three frames before toggling and opens the drawer only if it is closed, so an open
    /// drawer stays open.
    /// </summary>
    private static IEnumerator ToggleDrawerAfterFrames( UIGatchaListSlotComponent packView )
    {
        yield return null;
        yield return null;
        yield return null;

        if ( !packView.DrawerOpened )
        {
            packView.ToggleDrawer();
        }
    }
}
