/*
 * Shows a timed store promotion as a modal popup and drives its purchase. Show validates the
 * promotion, hides every layout bundle, then turns on the one for the data's visual type (ascend,
 * gears, character or empty), fills labels, rewards and price, and registers for the back button.
 * Buy hands the item to the store dispatcher and blocks input. The dispatcher's callbacks, wired
 * by assigning StoreEventDispatcher, lift the block and, on success, mark the promotion bought and
 * close. Close clears spawned children, reports the open and purchase flags to tracking,
 * deactivates the popup and fires OnClose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Store;
using UnityEngine;

public class UIPopupPromotion : MonoBehaviour, IBackButtonListener
{
    /// <summary>
    /// Every Show sets the tall height; only the empty visual type shrinks the frame to the small
    /// one.
    /// </summary>
    const int HEIGHT_TALL = 1105;
    const int HEIGHT_SMALL = 750;

    enum PopupType
    {
        Ascend, Gear, Empty
    }

    /// <summary>
    /// Show sets this before validating, so HandleWrongPromotion can remove even an invalid
    /// promotion; Update reads its TimeLeft every frame while active.
    /// </summary>
    Promotion _promotion;

    #region Prefabs

    [Header("Prefabs")]
    [SerializeField]
    UICharacterAttributeComponent _prefabTrait;

    [SerializeField]
    UIRewardComponent _prefabReward;

    #endregion

    #region Elements

    [SerializeField]
    [Header("Elements")]
    UIPanel _panel;

    [SerializeField]
    UILabel _labelTitle;

    [SerializeField]
    UILabel _labelTimeRemaining;

    [SerializeField]
    UILabel _labelPromoteDescription;

    [SerializeField]
    UILabel _labelDefaultDescription;

    [SerializeField]
    UILabel _labelBuyPrice;

    [SerializeField]
    UILabel _labelBuyDetail;

    [SerializeField]
    UITexture _textureSkinCur;

    [SerializeField]
    UITexture _textureSkinNew;

    [SerializeField]
    UIGrid _gridTraits;

    [SerializeField]
    UIGrid _gridRewards;

    [SerializeField]
    UIRewardScroller _rewardScroller;

	[SerializeField]
	UISprite _frameSprite;

    [SerializeField]
    [Header("Bundles")]
    GameObject _promoteBundle;

    [SerializeField]
    GameObject _defaultBundle;

    [SerializeField]
    GameObject _defaultBundleGear;

    [SerializeField]
    GameObject _defaultBundleCharacter;

    [SerializeField]
    GameObject _promoteDescription;

    [SerializeField]
    GameObject _defaultDescription;

    [SerializeField]
    UISprite _buyStoneIcon;

    [SerializeField]
    UILabel _buyStoneLabel;

    [SerializeField]
    List<UISprite> _defaultBundleGearIcons;

    [SerializeField]
    UITexture _characterBundleTexture;

    #endregion

    [SerializeField]
    UIFullScreenInputComponent _blocker;

    [SerializeField]
    UIWaitingResponseComponent _waitingResponse;

    private IStoreEventDispatcher _storeEventDispatcher;
    /// <summary>
    /// Assigning subscribes all four purchase callbacks, and OnDestroy unsubscribes them from the
    /// dispatcher held then. Buy needs this set first.
    /// </summary>
    public IStoreEventDispatcher StoreEventDispatcher
    {
        get{ return _storeEventDispatcher; }
        set
        {
            _storeEventDispatcher = value;
            _storeEventDispatcher.OnPurchaseFailed.AddListener(OnPurchaseFailed);
            _storeEventDispatcher.OnPurchaseServiceError.AddListener(OnPurchaseError);
            _storeEventDispatcher.OnPurchaseCancelled.AddListener(OnPurchaseCancelled);
            _storeEventDispatcher.OnPurchaseSuccessful.AddListener(OnPurchaseSuccessful);
        }
    }

    public Action OnClose;
    UIPopup _popup;
    /// <summary>
    /// _opened gates the close report so a Close without a prior Show sends nothing; the two
    /// purchase flags are reset on each Show and reported on Close.
    /// </summary>
    bool _opened;
    bool _triedToPurchase;
    bool _purchasedSuccessfully;

    /// <summary>
    /// Closing at once makes the popup start hidden; the shared message popup found here is used
    /// for purchase errors.
    /// </summary>
    void Start()
    {
        Close();
        _popup = RegisterComponent.GetComponent<UIPopup>("Popup");
    }

    void OnDestroy()
    {
        if(_storeEventDispatcher != null)
        {
            _storeEventDispatcher.OnPurchaseFailed.RemoveListener(OnPurchaseFailed);
            _storeEventDispatcher.OnPurchaseServiceError.RemoveListener(OnPurchaseError);
            _storeEventDispatcher.OnPurchaseCancelled.RemoveListener(OnPurchaseCancelled);
            _storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseSuccessful);
        }
    }

    /// <summary>
    /// Hours plus Days times 24 gives total hours: 1 day, 3 hours and 20 minutes formats as 27 and
    /// 20.
    /// </summary>
    void Update()
    {
        var timeLeftSpan = _promotion.TimeLeft;

        _labelTimeRemaining.text = string.Format(Lorrorio.Localization.Localization.GetString("IAP_CharacterPromotion_Timer"), timeLeftSpan.Hours + timeLeftSpan.Days * 24, timeLeftSpan.Minutes);
    }

    /// <summary>
    /// openedFromButton is only forwarded to tracking. If any link from promotion to data, IAP
    /// item, visual or reward is missing, the promotion is removed and the popup closes instead.
    /// </summary>
    public void Show(Promotion promotion, bool openedFromButton)
    {
        _promotion = promotion;

        if(promotion == null || promotion.Data == null || promotion.Data.IAPItem == null || promotion.Data.IAPItem.IAPVisual == null || promotion.Data.IAPItem.Reward == null)
        {
            HandleWrongPromotion();
            return;
        }

        gameObject.SetActive(true);

        IAPItem iap = _promotion.Data.IAPItem;

        SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);

        // Every bundle is hidden and the frame reset so that only the branch below for this visual
        // type turns its own parts back on.
        _frameSprite.height = HEIGHT_TALL;
        _defaultBundle.SetActive(false);
        _defaultBundleGear.SetActive(false);
        _defaultBundleCharacter.SetActive(false);
        _defaultDescription.SetActive(false);
        _promoteBundle.SetActive(false);
        _promoteDescription.SetActive(false);

        if (_promotion.Data.VisualType == PopupVisualType.Ascend)
        {
            DisplayAscendPopup();
        }
        else if (_promotion.Data.VisualType == PopupVisualType.Gears)
        {
            _defaultBundle.SetActive(true);
            _defaultBundleGear.SetActive(true);
            _defaultDescription.SetActive(true);

            _labelTitle.text = string.Format(Localization.GetString(_promotion.Data.IAPItem.IAPVisual.BannerText));
            _labelDefaultDescription.text = string.Format(Localization.GetString(_promotion.Data.IAPItem.IAPVisual.TagText));

            // Icon slots match PackIconGearVisuals by index; an empty ID, or one that yields no
            // GearVisual, leaves that slot unchanged.
            if (_promotion.Data.IAPItem.IAPVisual.PackIconGearVisuals != null && _promotion.Data.IAPItem.IAPVisual.PackIconGearVisuals.Count > 0)
            {
                for(int i = 0 ; i < _promotion.Data.IAPItem.IAPVisual.PackIconGearVisuals.Count ; ++i)
                {
                    string gearID = _promotion.Data.IAPItem.IAPVisual.PackIconGearVisuals[i];

                    if(!string.IsNullOrEmpty(gearID))
                    {
                        GearVisual gear = gearID.GetComponent<GearVisual>();

                        if(gear == null)
                            continue;

                        WeaponType weapon = DataManager.Instance.GearVisualDatabase.GetWeaponTypeForGearVisual(gear);

                        // The atlas comes from the weapon type that owns the gear; the sprite name
                        // comes from the gear itself.
                        _defaultBundleGearIcons[i].atlas = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.UI, weapon.IconAtlas, typeof(UIAtlas)) as UIAtlas;
                        _defaultBundleGearIcons[i].spriteName = gear.Icon;
                    }
                }
            }
        }
        else if (_promotion.Data.VisualType == PopupVisualType.Character)
        {
            _defaultBundle.SetActive(true);
            _defaultBundleCharacter.SetActive(true);
            _defaultDescription.SetActive(true);

            _labelTitle.text = string.Format(Localization.GetString(_promotion.Data.IAPItem.IAPVisual.BannerText));
            _labelDefaultDescription.text = string.Format(Localization.GetString(_promotion.Data.IAPItem.IAPVisual.TagText));
            _characterBundleTexture.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures,_promotion.Data.IAPItem.IAPVisual.CharacterSkin.GachaPortrait,typeof(Texture)) as Texture;
        }
        else if(_promotion.Data.VisualType == PopupVisualType.Empty)
        {
            // This type shows only title and description, so the frame uses the small height.
            _defaultBundle.SetActive(false);
            _defaultDescription.SetActive(true);

            _labelTitle.text = string.Format(Localization.GetString(_promotion.Data.IAPItem.IAPVisual.BannerText));
            _labelDefaultDescription.text = string.Format(Localization.GetString(_promotion.Data.IAPItem.IAPVisual.TagText));

			_frameSprite.height = HEIGHT_SMALL;
        }
        else
        {
            HandleWrongPromotion();
            return;
        }

        _labelBuyDetail.text = string.Format(Localization.GetString(_promotion.Data.IAPItem.IAPVisual.PackName));
        _rewardScroller.Initialize(iap.Reward, false);

        _labelBuyPrice.gameObject.SetActive(false);
        _buyStoneIcon.gameObject.SetActive(false);
        _buyStoneLabel.gameObject.SetActive(false);

        // A stone cost above zero shows the stone icon and count; otherwise the store's formatted
        // price is shown.
        if(iap.CurrencyCost != null && iap.CurrencyCost.Stones > 0)
        {
            _buyStoneIcon.gameObject.SetActive(true);
            _buyStoneLabel.gameObject.SetActive(true);
            _buyStoneLabel.text = iap.CurrencyCost.Stones.ToString();
        }
        else
        {
            _labelBuyPrice.gameObject.SetActive(true);
            _labelBuyPrice.text = iap.FormattedPrice;
        }

        // The tracking flags restart for this showing before the open is reported.
        _opened = true;
        _triedToPurchase = false;
        _purchasedSuccessfully = false;
        new Task(DelayedInvalidatePanel());
        DataTracker.Instance.OnPromotionOpened(openedFromButton);
    }

    /// <summary>
    /// Waits one frame so the activations and size changes made in Show are in place before the
    /// panel is invalidated.
    /// </summary>
    private IEnumerator DelayedInvalidatePanel()
    {
        yield return null;
       _panel.Invalidate(true);
    }

    /// <summary>
    /// Removes the promotion from the manager and closes; the close is only reported if the popup
    /// was already opened.
    /// </summary>
    void HandleWrongPromotion()
    {
        SingletonBehaviour<PromotionManager>.Instance.RemovePromotion(_promotion);
        Close();
    }

    /// <summary>
    /// Needs at least one reward character that the player already owns, or the promotion is
    /// dropped. Title and description take the localized character name as their argument.
    /// </summary>
    void DisplayAscendPopup()
    {
        if (_promotion.Data.IAPItem.Reward.RewardCharacters == null || _promotion.Data.IAPItem.Reward.RewardCharacters.Count <= 0)
        {
            HandleWrongPromotion();
            return;
        }

        _promoteBundle.SetActive(true);
        _promoteDescription.SetActive(true);

        //Get character name
        Character tmp = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(_promotion.Data.GetCharacterFromIAPReward().Id);

        if(tmp == null)
        {
            HandleWrongPromotion();
            return;
        }

        string characterName = Localization.GetString(tmp.Localization.Name);

        _labelTitle.text = string.Format(Localization.GetString(_promotion.Data.IAPItem.IAPVisual.BannerText), characterName);
        _labelPromoteDescription.text = string.Format(Localization.GetString(_promotion.Data.IAPItem.IAPVisual.TagText), characterName);

        //Get gear level
        int newCharacterSkinLevel = _promotion.Data.IAPItem.Reward.RewardCharacters[0].GearSetLevel;

        // GearSetLevel is one-based: a reward level of 3 reads GearSets[2], whose skin index picks
        // the new portrait, while the current portrait comes from the owned character's current
        // gear set.
        int newSkinId = tmp.GearSets[newCharacterSkinLevel - 1].SkinIndex;
        int currentSkinId = tmp.CurrentGearSet.SkinIndex;

        _textureSkinNew.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, tmp.CharacterSkins[newSkinId].GachaPortrait, typeof(Texture)) as Texture;
        _textureSkinCur.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, tmp.CharacterSkins[currentSkinId].GachaPortrait, typeof(Texture)) as Texture;

        // Traits are shown on a new Character built from the reward data at the reward's gear
        // level, so they reflect the promoted state rather than the owned one.
        Character traitedCharacter = new Character(_promotion.Data.IAPItem.Reward.RewardCharacters[0].Character);
        traitedCharacter.GearSetLevel = _promotion.Data.IAPItem.Reward.RewardCharacters[0].GearSetLevel;

        List<UICharacterAttributeComponent> traitObjects = AttributeSpawner.SpawnTraitsAttributes(traitedCharacter, traitedCharacter.CurrentTraits, _prefabTrait, true, false);

        foreach(UICharacterAttributeComponent c in traitObjects)
        {
            c.transform.ReParent(_gridTraits.transform);
        }

        _gridTraits.Reposition();
    }

    /// <summary>
    /// Destroying all trait and reward grid children lets the next Show start empty. The tracking
    /// report is sent only after a real open with valid data.
    /// </summary>
    public void Close()
    {
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);

        foreach(Transform child in _gridTraits.transform)
        {
            Destroy(child.gameObject);
        }

        foreach(Transform child in _gridRewards.transform)
        {
            Destroy(child.gameObject);
        }

        if(_opened && _promotion != null && _promotion.Data != null)
            DataTracker.Instance.OnPromotionClosed(_promotion, _triedToPurchase, _purchasedSuccessfully);

        _opened = false;

        gameObject.SetActive(false);

        if(OnClose != null)
            OnClose();
    }

    /// <summary>
    /// Does nothing without an IAP item. The blocker stays up until one of the store callbacks
    /// below turns it off.
    /// </summary>
    public void Buy()
    {
        if(_promotion == null || _promotion.Data == null || _promotion.Data.IAPItem == null)
            return;

        SetBlockerEnabled(true);
        _storeEventDispatcher.OnIAPItemClicked.Invoke(_promotion.Data.IAPItem);
        _triedToPurchase = true;
    }

    /// <summary>
    /// Shows the error popup with the code inserted into the localized message, then lifts the
    /// blocker.
    /// </summary>
    void OnPurchaseError(int errorCode)
    {
        _popup.Open(PopupMessage.IAPPurchaseErrorTitle,
            string.Format(Localization.GetString(PopupMessage.IAPPurchaseErrorMessage), errorCode),
            PopupMessage.IAPPurchaseErrorButton,
            true);
        SetBlockerEnabled(false);
    }

    /// <summary>
    /// Failure and cancellation only lift the blocker, leaving the popup open for another try.
    /// </summary>
    void OnPurchaseFailed(IAPItem item)
    {
        SetBlockerEnabled(false);
    }

    void OnPurchaseCancelled()
    {
        SetBlockerEnabled(false);
    }

    /// <summary>
    /// Items other than this promotion's IAP item are ignored. A match records success, marks the
    /// promotion bought and closes, which reports the purchase.
    /// </summary>
    void OnPurchaseSuccessful(IAPItem item)
    {
        if(_promotion == null || _promotion.Data == null || item != _promotion.Data.IAPItem)
            return;

        SetBlockerEnabled(false);
        _purchasedSuccessfully = true;
        SingletonBehaviour<PromotionManager>.Instance.SetPromotionBought(_promotion);
        Close();
    }

    /// <summary>
    /// The full-screen input blocker and the waiting indicator are always switched together.
    /// </summary>
    void SetBlockerEnabled(bool enabled)
    {
        _blocker.gameObject.SetActive(enabled);
        _waitingResponse.EnableWaiting(enabled);
    }

    /// <summary>
    /// Reached through the back button handler, which Show registers this popup with.
    /// </summary>
    public void OnBackButton()
    {
        Close();
    }
}
