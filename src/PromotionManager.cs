using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;

/// <summary>
/// Keeps the promotions triggered during the session (PromotionTriggerHandler adds them) and shows
/// them in the promotion popup (registered "PopupPromotion"). A promotion's timer starts when it
/// is first shown, and from then on the player's tracking lists it, so it is not triggered again.
/// Active promotions are offered in the promotion button's list and in the store. It lives for the
/// whole session, so a promotion triggered in a fight is shown back on the world map.
/// </summary>
public class PromotionManager : IndestructibleSingletonBehaviour<PromotionManager>
{
    private List<Promotion> _promotions = new List<Promotion>();
    private List<PromotionTracking> _trackedPromotions = new List<PromotionTracking>();

    private IWorldMapEventDispatcher _worldMapEventDispatcher;

    /// <summary>
    /// Whether a world map screen (crew, loot...) is open; a promotion is not shown over one.
    /// </summary>
    private bool _isScreenOpen;

    public List<Promotion> Promotions
    {
        get { return _promotions; }
    }

    public IWorldMapEventDispatcher WorldMapEventDispatcher
    {
        set
        {
            RemoveWorldMapListeners();
            _worldMapEventDispatcher = value;
            _isScreenOpen = false;
            if (_worldMapEventDispatcher != null)
            {
                _worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
                _worldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);
                _worldMapEventDispatcher.OnEnterWorldMap.AddListener(OnEnterWorldMap);
            }
        }
    }

    /// <summary>
    /// Takes the player's tracked promotions, brings them back as shown from their start, and drops
    /// the promotions whose cooldown is over, tracking included, so they can be triggered again.
    /// </summary>
    public void Initialize()
    {
        List<PromotionTracking> tracked = DataManager.Instance.CurrentPlayer.Tracking.Item.TrackedPromotions;
        _trackedPromotions = tracked ?? new List<PromotionTracking>();
        foreach (PromotionTracking tracking in _trackedPromotions)
        {
            AddPromotion(new Promotion(tracking.PromotiondDataId.GetComponent<PromotionData>(), tracking.StartTime, PromotionState.Display), false);
        }

        List<Promotion> over = _promotions.Where(p => p.State == PromotionState.Display && !p.IsStillActive && p.IsCooldownOver).ToList();
        foreach (Promotion promotion in over)
        {
            _promotions.Remove(promotion);
            _trackedPromotions.RemoveAll(t => t.PromotiondDataId == promotion.Data.Id);
        }

        DataManager.Instance.CurrentPlayer.Tracking.SetPromotionTracking(_trackedPromotions);
    }

    /// <summary>
    /// Forgets everything, before another player's session.
    /// </summary>
    public void Reset()
    {
        _promotions.Clear();
        _trackedPromotions = new List<PromotionTracking>();
        WorldMapEventDispatcher = null;
    }

    /// <summary>
    /// Adds a promotion unless one of the same data is there; with show, it is shown at once when
    /// the player is on the world map with no screen open (otherwise it waits for
    /// ShowNewPromotion).
    /// </summary>
    public void AddPromotion(Promotion promotion, bool show)
    {
        if (_promotions.Any(p => p.Data.Id == promotion.Data.Id))
            return;

        _promotions.Add(promotion);

        if (show && _worldMapEventDispatcher != null && !_isScreenOpen)
            ShowPromotion(promotion, false);
    }

    public void RemovePromotion(Promotion promotion)
    {
        _promotions.Remove(promotion);
    }

    /// <summary>
    /// After a purchase: an offer that can only be bought once is no longer offered.
    /// </summary>
    public void SetPromotionBought(Promotion promotion)
    {
        if (promotion.Data.IAPItem != null && promotion.Data.IAPItem.CanOnlyBePurchasedOnce)
            _promotions.Remove(promotion);
    }

    /// <summary>
    /// Opens the promotion popup on it; the first showing starts its timer and tracks it.
    /// </summary>
    public void ShowPromotion(Promotion promotion, bool openedFromButton)
    {
        promotion.SetDisplayed();
        Track(promotion);

        UIPopupPromotion popup = RegisterComponent.GetComponent<UIPopupPromotion>("PopupPromotion");
        if (popup != null)
            popup.Show(promotion, openedFromButton);
    }

    /// <summary>
    /// Shows the first promotion not shown yet; false when there is none.
    /// </summary>
    public bool ShowNewPromotion()
    {
        Promotion promotion = _promotions.FirstOrDefault(p => p.State == PromotionState.Waiting && p.Data.Active);
        if (promotion == null)
            return false;

        ShowPromotion(promotion, false);
        return true;
    }

    /// <summary>
    /// The promotions shown and still running, for the promotion button's list.
    /// </summary>
    public List<Promotion> GetActivePromotionsInDropList()
    {
        return _promotions.Where(p => p.IsStillActive).ToList();
    }

    public Promotion GetPromotionFromIAP(IAPItem item)
    {
        return _promotions.FirstOrDefault(p => p.Data.IAPItem != null && p.Data.IAPItem.Id == item.Id);
    }

    /// <summary>
    /// The items of the running promotions, offered in the store beside its own.
    /// </summary>
    public List<IAPItem> GetStoreItems()
    {
        return _promotions.Where(p => p.IsStillActive && p.Data.IAPItem != null).Select(p => p.Data.IAPItem).ToList();
    }

    protected override void OnSingletonDestroy()
    {
        RemoveWorldMapListeners();
    }

    private void Track(Promotion promotion)
    {
        if (_trackedPromotions.Any(t => t.PromotiondDataId == promotion.Data.Id))
            return;

        _trackedPromotions.Add(new PromotionTracking { PromotiondDataId = promotion.Data.Id, StartTime = (promotion.StartTime - TimeUtil.EpochUTC).TotalMilliseconds });
        DataManager.Instance.CurrentPlayer.Tracking.SetPromotionTracking(_trackedPromotions);
    }

    private void RemoveWorldMapListeners()
    {
        if (_worldMapEventDispatcher == null)
            return;

        _worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
        _worldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);
        _worldMapEventDispatcher.OnEnterWorldMap.RemoveListener(OnEnterWorldMap);
    }

    private void OnScreenOpened(MenuType menuType)
    {
        _isScreenOpen = true;
    }

    private void OnScreenClosed(MenuType menuType)
    {
        _isScreenOpen = false;
    }

    private void OnEnterWorldMap()
    {
        _isScreenOpen = false;
    }
}
