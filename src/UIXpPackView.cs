/*
 * Lets the player feed XP packs to a character by tapping or holding a card. A press starts a
 * hold, and while it lasts Update consumes one pack locally per tick, adds the XP, refreshes the
 * character views and counts the packs in _cardQuantity. Release, an empty card, the level cap or
 * a waste warning sends the whole count to the purchase service as one batch. The batch callback
 * clears the waiting state, reports tracking data and broadcasts
 * CharacterScreenXpPackConsumedEvent. Init must supply the character and the train component
 * before presses arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;

public class UIXpPackView : MonoBehaviour
{
    [SerializeField] private UIGrid _grid;
    [SerializeField] private UIXpCardView _uiXpCardViewPrefab;
    private UIXpCardView _lastPackViewClicked;
    /// <summary>
    /// Counts the packs already consumed locally during the current hold, and becomes the batch
    /// size when the hold ends.
    /// </summary>
    private int _cardQuantity;
    private Lorrorio.SabersEdge.Data.Character _character;
    private List<UIXpCardView> _packViews = new List<UIXpCardView>();
    private bool _isCardBeingPressed;
    /// <summary>
    /// Level recorded when the press starts, used by the purchase callback to compute the levels
    /// gained.
    /// </summary>
    private int _characterLevelBeforePurchase;
    private float _lastTimeBatchTriggered;
    private UICharacterScreenDetailsTrainComponent _uICharacterScreenDetailsTrainComponent;
    private UICharacterScreenDetailsComponent _uICharacterScreenDetailsComponent;

    private void Awake()
    {
        SpawnCards();
        _uICharacterScreenDetailsComponent = GetComponentInParent<UICharacterScreenDetailsComponent>();
    }

    private void OnDestroy()
    {
        foreach(var card in _packViews)
        {
            card.OnPackPressed -= OnCardPressed;
        }
    }

    public void Init(Lorrorio.SabersEdge.Data.Character character, UICharacterScreenDetailsTrainComponent uICharacterScreenDetailsTrainComponent)
    {
        _uICharacterScreenDetailsTrainComponent = uICharacterScreenDetailsTrainComponent;
        _character = character;
        UpdateQuantity();        
    }

    public void UpdateQuantity()
    {
        foreach (var card in _packViews)
        {
            var pack = card;
            var item = DataManager.Instance.CurrentPlayer.Inventory.XpPackItems.FirstOrDefault(p => p.StaticId == pack.XpPack.Id);
            card.UpdateQuantity(item == null? 0 : item.Quantity);
        }
    }

    private void Update()
    {
        // The first tick waits DelayBeforeBatchUpgrades, so a quick tap ends before any local
        // consumption. Later ticks use DelayBetweenBatchUpgrades.
        var delay = _cardQuantity == 0? DataManager.Instance.GameConfiguration.UpgradeConfiguration.DelayBeforeBatchUpgrades 
            : DataManager.Instance.GameConfiguration.UpgradeConfiguration.DelayBetweenBatchUpgrades;

        if (_isCardBeingPressed && Time.realtimeSinceStartup - _lastTimeBatchTriggered >= delay)
        {
            var cap = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank);
            // Running out of packs or reaching the rank's level cap ends the hold and sends what
            // was consumed so far.
            if(_lastPackViewClicked.Quantity <= 0 || _character.Level >= cap)
            {
                TriggerPacksBuy();
            }
            else if(GetCharacterXpRequiredToBeMaxed() < _lastPackViewClicked.XpPack.Value / 2) //MEGA WASTE
            {
                var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
                if(popup != null)
                {
                    // The pending count is sent first, and that clears _lastPackViewClicked, so
                    // the card is restored and _cardQuantity set to 1. Confirming the popup then
                    // sends one more pack for that card, and cancelling sends nothing.
                    var temp = _lastPackViewClicked;
                    TriggerPacksBuy();
                    _lastPackViewClicked = temp;
                    _isCardBeingPressed = false;
                    _cardQuantity = 1;
                    _lastPackViewClicked.ShowLongpressFeedback(false);
                    //CALL POPUP
                    popup.Open(PopupMessage.XpPackWasteTitle, PopupMessage.XpPackWasteDesc, PopupMessage.ButtonContinue, PopupMessage.ButtonCancel);
                    popup.LeftButtonClicked += OnConsumePackConfirm;
                    popup.RightButtonClicked += UnregisterPopupCallbacks;
                    popup.CloseButtonClicked += UnregisterPopupCallbacks;
                }
            }
            else
            {
                TriggerMockXpPackConsumed();
            }
        }
    }

    private void TriggerMockXpPackConsumed()
    {
        // The long-press highlight starts only with the first local consumption of a hold.
        if (_cardQuantity == 0)
        {
            _lastPackViewClicked.ShowLongpressFeedback(true);
        }

        _lastTimeBatchTriggered = Time.realtimeSinceStartup;
        var item = DataManager.Instance.CurrentPlayer.Inventory.XpPackItems.FirstOrDefault(p => p.StaticId == _lastPackViewClicked.XpPack.Id);
        // Inventory and XP change locally here, ahead of the batch call. A tap that ends before
        // the first tick sends one pack that was never consumed locally.
        item.Quantity--;
        _character.AddXP(item.XpPack.Value, DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank));
        _uICharacterScreenDetailsTrainComponent.UpdateCharacter();
        _uICharacterScreenDetailsComponent.UpdateCharacterSheet();
        
        _cardQuantity++;
    }

    private void OnCardPressed(UIXpCardView xpCardView, bool isDown)
    {
        if(isDown)
        {
            StartPressAction(xpCardView);
        }
        else if (_isCardBeingPressed)
        {
            // A release only matters while a hold is active. Once a popup has interrupted the
            // hold, the release is ignored.
            TriggerPacksBuy();
        }
    }

    private void StartPressAction(UIXpCardView xpCardView)
    {
        if(xpCardView.Quantity <= 0)
            return;

        _lastPackViewClicked = xpCardView;
        _cardQuantity = 0;
        _characterLevelBeforePurchase = _character.Level;
        var cap = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank);
        // At the cap with a popup available, a notice opens and the method returns before a hold
        // starts. Without the popup it falls through and starts one.
        if(_character.Level >= cap)
        {
            var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
            if(popup != null)
            {
                popup.Open(PopupMessage.XpPackCappedTitle, PopupMessage.XpPackCappedDesc, PopupMessage.ButtonOk, true, false);
                return;
            }
        }
        else if(GetCharacterXpRequiredToBeMaxed() < xpCardView.XpPack.Value / 2)
        {
            // This is the same waste rule as in Update, checked on the first press. Because
            // _cardQuantity is 0, confirming buys exactly one pack through OnConsumePackConfirm.
            var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
            if(popup != null)
            {
                _isCardBeingPressed = false;
                popup.Open(PopupMessage.XpPackWasteTitle, PopupMessage.XpPackWasteDesc, PopupMessage.ButtonContinue, PopupMessage.ButtonCancel);
                popup.LeftButtonClicked += OnConsumePackConfirm;
                popup.RightButtonClicked += UnregisterPopupCallbacks;
                popup.CloseButtonClicked += UnregisterPopupCallbacks;
                return;
            }
        }

        _isCardBeingPressed = true;
        _lastTimeBatchTriggered = Time.realtimeSinceStartup;
    }

    private void TriggerPacksBuy()
    {
        // A tap with no local consumption still buys one pack: three ticks give a batch of 3, and
        // zero ticks a batch of 1.
        _cardQuantity = Math.Max(1, _cardQuantity);
        ConsumePack(_lastPackViewClicked, _cardQuantity);
        _isCardBeingPressed = false;
        _lastPackViewClicked = null;
    }

    private void OnConsumePackConfirm()
    {
        // The handlers are added each time the popup opens, so removing them here keeps them from
        // stacking on the next use.
        UnregisterPopupCallbacks();
        TriggerPacksBuy();
    }

    private void UnregisterPopupCallbacks()
    {
        var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        if(popup != null)
        {
            popup.LeftButtonClicked -= OnConsumePackConfirm;
            popup.RightButtonClicked -= UnregisterPopupCallbacks;
            popup.CloseButtonClicked -= UnregisterPopupCallbacks;
        }
    }

    private void ConsumePack(UIXpCardView xpCardView, int quantity)
    {
        var xpPackBatch = new Dictionary<string, int>();
        xpPackBatch[xpCardView.XpPack.Id] = quantity;

        RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(true);
        xpCardView.ShowWaitingForResponse(true);
        ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseXpUpgrade(xpPackBatch, _character, (result) =>
        {
            // A single pack plays the full pulse, while a larger batch only fades out the
            // highlight shown during the hold.
            if(quantity == 1)
            {
                xpCardView.ShowLongpressFeedback(true, true);
            }
            else
            {
                xpCardView.ShowLongpressFeedback(false);
            }

            if (result.Succeeded)
            {
                // Level gain is measured from the level stored at press start, so it includes
                // levels reached through XP added locally during the hold.
                var characterLevelIncrease = _character.Level - _characterLevelBeforePurchase;

                DataTracker.Instance.OnXpPackConsumed(xpCardView.XpPack, quantity, _character, characterLevelIncrease);
                if (characterLevelIncrease > 0)
                {
                    DataTracker.Instance.OnCharacterLevelUp(_character);
                }
            }
            else
            {
                // On failure, the retry in the error popup reruns ConsumePack with the same card
                // and count.
                ConnectionPopupHandler.ShowGameServicesError(() =>
                {
                    ConsumePack(xpCardView, quantity);
                }, ConnectionPopupHandler.BatchUpgradesErrorCode);
            }

            // The event, the input unblock and the waiting indicator reset run whether the call
            // succeeded or failed.
            Messenger.Default.Send(new CharacterScreenXpPackConsumedEvent());

            RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(false);
            xpCardView.ShowWaitingForResponse(false);
        });
    }

    private void SpawnCards()
    {
        // Cards appear in ascending rarity and start with the owned quantity, which is 0 for packs
        // missing from the inventory.
        var xpPacks = ServiceLocator.Get<IDataService>().XpPacks.OrderBy(p => p.Rarity).ToList();
        var xpPackItems = DataManager.Instance.CurrentPlayer.Inventory.XpPackItems;
        foreach (var pack in xpPacks)
        {
            var item = xpPackItems.FirstOrDefault(p => p.StaticId == pack.Id);
            var quantity = item == null? 0 : item.Quantity;
            var packView = Instantiate(_uiXpCardViewPrefab) as UIXpCardView;
            packView.OnPackPressed += OnCardPressed;
            packView.Init(pack, quantity);
            packView.transform.ReParent(_grid.transform);
            _packViews.Add(packView);
        }
    }

    private int GetCharacterXpRequiredToBeMaxed()
    {
        var cap = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank);
        if(_character.Level == cap)
            return 0;
     
        var xpForRemaining = _character.XpForNextLevel;
        // Sums the XP needed to reach the cap. At level 3 with cap 5 this is XpForNextLevel plus
        // GetXpForNextLevel(4), and at level 4 it is XpForNextLevel alone.
        for(int i=_character.Level+1; i<cap; i++)
        {
            xpForRemaining += DataManager.Instance.DesignConfiguration.GetXpForNextLevel(i);
        }

        return xpForRemaining;
    }

    public void EnablePacks(bool enable, List<string> xpPackExceptions)
    {
        foreach(var xpCard in _packViews)
        {
            // Ids in xpPackExceptions get the opposite state, so EnablePacks(false, [id]) disables
            // every card except that one.
            xpCard.EnableInput(xpPackExceptions.Contains(xpCard.XpPack.Id) ? !enable : enable);
        }
    }
}
