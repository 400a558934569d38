/*
 * Runs a loot-chest reveal. InitLoots shuffles the looted items into one list. ShowLoot fades into
 * the chest scene and waits for an upward swipe or a tap to open the chest. Cards for up to five
 * items then fly to layout anchors and flip one at a time, pausing for a character unlock panel
 * when enough shards are reached. Continue loads the next batch until the loot runs out. Control
 * passes through LeanTween delayed calls (NextShowCard, DoneShowCards, NextFlipCard,
 * DoneFlipCard), which share _currentCard as a cursor, and ShowLoot reads what InitLoots fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;

public class UIGatchaChestComponent : MonoBehaviour
{
	/// <summary>
	/// Timing values for the reveal. cardFlip is indexed by the flipped card's rarity cast to int,
	/// so it needs an entry for each rarity value that can occur.
	/// </summary>
	[Serializable]
	public class GatchaChestDelays
	{
		public float                      nextCard;         // Delay between showing card at a time
		public float[]                    cardFlip;         // Delay between flipping card
		public float                      cardTravel;       // Delay from card to layout anchor
		public LeanTweenType              cartTravelTween;  // Travel Ease
		public float                      unlockLeadIn;     // Time between card becomes white & unlock popup start
		public float                      unlockReturn;     // Time between unlock popup end and reveal card
		public float                      continueButton;   // Delay to show continue button once all the card flipped
	}
	
	[SerializeField]
	private GameObject                    _root;
	[SerializeField]
	private Transform                     _lootCardAnchors;
	[SerializeField]
	private Transform                     _cardCropper;
	[SerializeField]
	private GameObject                    _lootCardPrefab;
	[SerializeField]
	private GameObject                    _continueButton;

	/// <summary>
	/// The child of _lootCardAnchors picked by batch size; its children are the destinations of
	/// each card in the batch.
	/// </summary>
	private Transform                     _cardAnchorsLayoutRoot;
	/// <summary>
	/// Index of the next card to show or flip. After a flip it already points one past the flipped
	/// card, which is why the unlock handlers use _currentCard - 1.
	/// </summary>
	private int                           _currentCard;
	private List<GatchaLootCard>          _cards = new List<GatchaLootCard>();

	private GameObject                    _chestScene;
	private GatchaChestComponent          _chestComponent;
	private UIScreenFadeComponent         _screenFadeComponent;
	private UICameraLayerSelector         _cameraLayerSelector;

	[SerializeField]
	private GatchaChestDelays              _delays;

	[SerializeField]
	private UIFullScreenInputComponent    _fullScreenInput;
	[SerializeField]
	private UIFullScreenInputComponent    _2DUIBlocker;
	[SerializeField]
	private UICharacterDetailTooltipGatchaComponent _characterTooltipPrefab;
	[SerializeField]
	private GameObject                    _characterShardsGatcha;
	[SerializeField]
	private UIGearTooltipComponent        _gearTooltipPrefab;
	[SerializeField]
	private Animator                      _unlockedAnimator;
	[SerializeField]
	private UILabel                       _rewardLabel;

	/// <summary>
	/// Both events start with an empty delegate, so raising them needs no null check.
	/// </summary>
	public event Action                   FadeOutFinished = delegate { };
	public event Action                   ChestSequenceFinished = delegate { };
	
	private Camera                        _uiCamera;
	private SlideChecker                  _slideChecker;
	/// <summary>
	/// True while the chest waits to be opened. Update and OnFullScreenInput branch on it to choose
	/// between opening and continuing.
	/// </summary>
	private bool                          _openingChest;
	
	private void Awake()
	{
		_uiCamera = GameObject.FindGameObjectWithTag("UI_Camera").camera;
		_cameraLayerSelector = _uiCamera.GetComponent<UICameraLayerSelector>();
		_root.SetActive(false);
	}

	private void DestroyCards()
	{
		if (_cards != null)
		{
			foreach (GatchaLootCard card in _cards)
			{
				Destroy(card.gameObject);
			}
			_cards.Clear();
		}
	}

	/// <summary>
	/// Position in _loot of the first item not yet put into a batch.
	/// </summary>
	private int _currentLootIndex;
	private LootCategory _lootCategory;

	public void ShowLoot(LootCategory lootCategory)
	{
        // Scene objects are looked up by their registered names on every call, before Reset,
        // because Reset calls _chestComponent.Reset().
        _chestScene                 = RegisterComponent.GetGameObject("GatchaScene");
		_screenFadeComponent        = RegisterComponent.GetComponent<UIScreenFadeComponent>("WhiteScreenFadeComponent");
		_chestComponent             = _chestScene.GetComponent<GatchaChestComponent>();

		Reset();
		DestroyCards();

		_chestComponent.ShowChest(lootCategory);

		_currentLootIndex = 0;
		_lootCategory = lootCategory;
		// Builds the first batch of hidden cards before the fade sequence starts.
		SetNextLoot();
		_2DUIBlocker.gameObject.SetActive(true);

		new Task(StartSequence());
	}

	/// <summary>
	/// _gearAtlas is never cleared, so atlases loaded for earlier chests are reused.
	/// </summary>
	private List<LootInfo> _loot = new List<LootInfo>();
	private Dictionary<string, int> _currentShards = new Dictionary<string, int>();
	private Dictionary<WeaponType, UIAtlas> _gearAtlas = new Dictionary<WeaponType, UIAtlas>();

	public void InitLoots(IEnumerable<CharacterShardItem> lootedCharacters, 
	                      IEnumerable<GearItem> lootedGears, 
	                      IEnumerable<XpPackItem> lootedXpPacks,
	                      Currency currency)
	{
		_loot.Clear();
		_currentShards.Clear();
		List<LootInfo> tempChars     = new List<LootInfo>();
		List<LootInfo> tempGears     = new List<LootInfo>();
		List<LootInfo> tempXpPacks   = new List<LootInfo>();
		List<LootInfo> tempCurrencies = new List<LootInfo>();

		foreach (GearItem gear in lootedGears)
		{
			Gear realGear = gear.GetGear();
			tempGears.Add(new GearLootInfo(realGear));

			if (!_gearAtlas.ContainsKey(realGear.WeaponType))
			{
				// Each weapon type's icon atlas is loaded once; SetNextLoot later reads it for
				// every gear card of that type.
				_gearAtlas[realGear.WeaponType] = (ContentProvider.Instance.LoadBundledAsset(BundleDependencies.UI, realGear.WeaponType.IconAtlas, typeof(UIAtlas)) as UIAtlas);
			}
		}
		foreach (CharacterShardItem character in lootedCharacters)
		{
			CharacterShards temp = new CharacterShards();
			temp.StaticId = character.StaticId;
			temp.Shards = character.Shards;
			temp.IsUnlock = character.Unlock;
			tempChars.Add(temp);

			// The character comes from the player's crew, or from ComponentManager when the crew
			// lookup gives null.
			Character tempCharacter = (DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(temp.StaticId, true)
			                ?? ComponentManager.Instance.GetComponent<Character>(temp.StaticId));
			
			// Stores the character's current shards minus every looted shard for that id, giving
			// the count before this chest. Flipping adds the shards back. Example: 30 shards, loot
			// of 5 and 10 gives 25, then 15; the flips raise it to 20, then 30.
			if (_currentShards.ContainsKey(temp.StaticId))
			{
				_currentShards[temp.StaticId] -= temp.Shards;
			}
			else
			{
				_currentShards[temp.StaticId] = tempCharacter.Shards - temp.Shards;
			}
		}
		foreach (XpPackItem xpPack in lootedXpPacks)
		{
			tempXpPacks.Add(new XpPackLootInfo(xpPack.XpPack, xpPack.Quantity));
		}

        if (currency != null)
        {

            // Zero amounts of the fixed currencies get no card; custom currencies are added
            // whatever their value.
            if (currency.Doubloons > 0)
                tempCurrencies.Add(new CurrencyLootInfo(DataManager.Instance.GameConfiguration.DoubloonCurrencyVisual, currency.Doubloons));
            if (currency.Stones > 0)
                tempCurrencies.Add(new CurrencyLootInfo(DataManager.Instance.GameConfiguration.StoneCurrencyVisual, currency.Stones));
            if (currency.Energy > 0)
                tempCurrencies.Add(new CurrencyLootInfo(DataManager.Instance.GameConfiguration.EnergyCurrencyVisual, currency.Energy));
            foreach (var keyValuePair in currency.CustomCurrencies)
            {
                tempCurrencies.Add(new CurrencyLootInfo(keyValuePair.Key.CurrencyVisual, keyValuePair.Value));
            }
        }

		// Merges the four lists in random order. Each step picks a category with probability
		// proportional to its remaining items, while order within a category is kept.
		int index = 0;//for randoming
		int charIndex = 0;
		int gearIndex = 0;
		int xpPackIndex = 0;
		int currencyIndex = 0;
		for (int count = tempChars.Count + tempGears.Count + tempXpPacks.Count+ tempCurrencies.Count; index < count; ++index)
		{
			int remainChar = tempChars.Count - charIndex;
			int remainGear = tempGears.Count - gearIndex;
			int remainXpPack = tempXpPacks.Count - xpPackIndex;
			int remainCurrency = tempCurrencies.Count - currencyIndex;


			int remainTotalCount = remainChar + remainGear + remainXpPack + remainCurrency;
			// Range with int arguments excludes the max, so the value is 1 to remainTotalCount.
			// Example: 2 characters, 1 gear, 0 packs and 1 currency: 1–2 picks a character, 3 the
			// gear, 4 the currency.
			int randomValue = UnityEngine.Random.Range(1, remainTotalCount + 1);
			if (remainChar >= randomValue)
			{
				_loot.Add(tempChars[charIndex]);
				++charIndex;
			}
			else if (remainChar + remainGear >= randomValue)
			{
				_loot.Add(tempGears[gearIndex]);
				++gearIndex;
			}
			else if (remainChar + remainGear +remainXpPack >= randomValue)
			{
				_loot.Add(tempXpPacks[xpPackIndex]);
				++xpPackIndex;
			}
            else
            {
                _loot.Add(tempCurrencies[currencyIndex]);
                ++currencyIndex;
            }
		}
	}

	/// <summary>
	/// Clears the opening state and hides the unlock animation. It does not remove the full-screen
	/// input handler.
	/// </summary>
	private void Reset()
	{
		_openingChest = false;
		_slideChecker = null;
		_continueButton.SetActive(true);
		_unlockedAnimator.SetBool("Show", false);
		_chestComponent.Reset();
	}

	private IEnumerator StartSequence()
	{       
		// Waits 1.2 s after a 0.8 s fade so the screen is fully covered before FadeOutFinished
		// fires and the chest scene is switched on.
		_screenFadeComponent.FadeOut(0.8f);
		yield return new WaitForSeconds(1.2f);
		FadeOutFinished();

		_chestScene.SetActive(true);
		_root.SetActive(true);

		_cameraLayerSelector.SetLayerMask(UICameraLayerSelector.MaskType.Chest);
		_screenFadeComponent.FadeIn(0.5f);

		// Nothing further runs from here; the chest opens from Update or a full-screen tap.
		CheckForOpeningChest();
	}

	[SerializeField]
	private float _openChestSlideRatio = 0.2f;

	private void CheckForOpeningChest()
	{
		_openingChest = true;
		_slideChecker = new SlideChecker(_uiCamera, _openChestSlideRatio, SlideChecker.Direction.Up);
		_continueButton.SetActive(true);
		// Added here and removed in OpenChest, so taps open the chest only while it waits.
		_fullScreenInput.FullScreenInput += OnFullScreenInput;
	}
	
	private void Update()
	{
		if (_slideChecker != null)
		{
		    _slideChecker.Update();
		}
		// _slideChecker is only read when _openingChest is set; the two are set together in
		// CheckForOpeningChest and cleared together in OpenChest and Reset.
		if (_openingChest && _slideChecker.SlideComplete())
		{
			OpenChest();
		}
	}

	/// <summary>
	/// Clearing the checker and flag first stops Update from opening again on the next frames. The
	/// first card appears one second after the open animation starts.
	/// </summary>
	public void OpenChest()
	{
        Messenger.Default.Send(new GachaChestTapToContinueEvent());
		_slideChecker = null;
		_openingChest = false;

		LeanTween.delayedCall(1f, NextShowCard);        
		//Animation for chest open
		_chestComponent.OpenChest();
        _fullScreenInput.FullScreenInput -= OnFullScreenInput;
		_continueButton.SetActive(false);
	}

	/// <summary>
	/// Reached when every card in the batch has flipped; it lets Continue or a tap move on through
	/// GatchaContinue.
	/// </summary>
	public void DoneFlipCard()
	{
		//Continue button + UI input visible
		if (_continueButton != null)
		{
			_continueButton.SetActive(true);
		}
		if (_fullScreenInput != null){
			_fullScreenInput.FullScreenInput += OnFullScreenInput;
		}
	}

	/// <summary>
	/// Receives the character passed by setOnCompleteParam in NextFlipCard. On success the chest is
	/// hidden and the unlock panel calls CharacterUnlockComplete when done. On failure the flipped
	/// card returns to its white state and the sequence resumes at once.
	/// </summary>
	public void CharacterUnlock(object o)
	{
		Character character = o as Character;
		ServiceLocator.Get<IGameLogicService>().CharacterUpgrade(character, result => 
		                                                         {
		    if (result == GameLogicResult.Success)
		    {
                Messenger.Default.Send(new OnPlayerCharacterUnlockEvent(character));            

		        GameObject unlockPanelObject = RegisterComponent.GetGameObject("Prefab_Panel_GatchaCharacterUnlock");

		        _chestScene.SetActive(false);
		        _root.SetActive(false);

		        unlockPanelObject.SetActive(true);
		        unlockPanelObject.GetComponent<UIGatchaCharacterUnlockComponent>().SetCompleteCallback(CharacterUnlockComplete);
		        unlockPanelObject.GetComponent<UIGatchaCharacterUnlockComponent>().StartUnlockEvent(character);
		    }
		    else
		    {
		        //Error, return to last state without unlocking.
				_cards[_currentCard - 1].GetComponent<Animator>().CrossFade("FadeInWhite", 0);
		        
                CharacterUnlockComplete();
		    }
		});
	}

	/// <summary>
	/// Resumes the flip chain that NextFlipCard stopped for the unlock. It fades the last flipped
	/// card from white, then flips the next card or ends the batch.
	/// </summary>
	public void CharacterUnlockComplete()
	{
		_chestScene.SetActive(true);
		_root.SetActive(true);
		_cameraLayerSelector.SetLayerMask(UICameraLayerSelector.MaskType.Chest);

		_cards[_currentCard - 1].GetComponent<Animator>().SetBool("fadeFromWhite", true);

		if (_currentCard < _cards.Count)
		{
			LeanTween.delayedCall(_delays.unlockReturn, NextFlipCard);
		}
		else
		{
			LeanTween.delayedCall(_delays.unlockReturn, DoneFlipCard);
		}
	}

	/// <summary>
	/// Flips the card at _currentCard and schedules what follows.
	/// </summary>
	public void NextFlipCard()
	{
		GatchaLootCard.CardStatus status = GatchaLootCard.CardStatus.NORMAL;
		var loot = _cards[_currentCard].GetLoot();
		var rarity = _cards[_currentCard].GetRarity();


		if (loot.LootInfoType == LootInfoType.CharacterShards)
		{
			var info = loot as CharacterShards;
			Character character = (DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(info.StaticId, true)
			                ?? ComponentManager.Instance.GetComponent<Character>(info.StaticId));

			if (_currentShards.ContainsKey(info.StaticId))
			{
				// Adds this card's shards and shows progress toward the next upgrade. Example: 15
				// before, +5 gives 20; if unlocking needs 20 and the character is not in the crew,
				// an unlock is queued and the count drops back to 0.
				_currentShards[info.StaticId] += info.Shards;
				_cards[_currentCard].SetShardsRange(_currentShards[info.StaticId], character.ShardsForNextUpgrade());

				if (!character.InCrew && _currentShards[info.StaticId] >= info.Character.CharacterUpgradeRequirements.Unlock)
				{
					status = GatchaLootCard.CardStatus.UNLOCK_EVENT;
					LeanTween.delayedCall(_delays.unlockLeadIn, CharacterUnlock).setOnCompleteParam(character);
					// Subtracting the requirement makes later cards for the same character show
					// progress after the unlock.
					_currentShards[info.StaticId] -= info.Character.CharacterUpgradeRequirements.Unlock;
				}
			}
		}
		else if (loot.LootInfoType == LootInfoType.Gear)
		{
            status = GatchaLootCard.CardStatus.NORMAL;
		}
		_cards[_currentCard].Flip(status);		
		_currentCard++;
		
		// On an unlock no next step is scheduled here; CharacterUnlockComplete continues the
		// chain.
		if (status != GatchaLootCard.CardStatus.UNLOCK_EVENT)
		{
			if (_currentCard < _cards.Count)
			{
				// The wait before the next flip depends on the rarity of the card just flipped.
				LeanTween.delayedCall(_delays.cardFlip[(int)rarity], NextFlipCard);
			}
			else
			{
				LeanTween.delayedCall(_delays.continueButton, DoneFlipCard);
			}
		}
	}

    /// <summary>
    /// Ignored while the chest is still unopened. Otherwise it ends the sequence when all loot is
    /// shown, or builds and shows the next batch.
    /// </summary>
    public void GatchaContinue()
    {
        if (!_openingChest)
        {
            _continueButton.SetActive(false);
            _fullScreenInput.FullScreenInput -= OnFullScreenInput;
            if (_currentLootIndex >= _loot.Count)
            {
                OnFinished();
            }
            else
            {
                SetNextLoot();
                NextShowCard();
            }
        }
    }

	/// <summary>
	/// Undoes what ShowLoot and StartSequence turned on, then tells listeners the whole chest is
	/// done.
	/// </summary>
	private void OnFinished(){
		_2DUIBlocker.gameObject.SetActive(false);
		_chestScene.SetActive(false);
		_root.SetActive(false);
		_cameraLayerSelector.SetLayerMask(UICameraLayerSelector.MaskType.Default);
		ChestSequenceFinished();
	}

	/// <summary>
	/// Moves the card under _root and notifies it of the parent change
	/// </summary>
	public void CardReparent(object o)
	{
		GameObject obj = o as GameObject;
		obj.transform.parent = _root.transform;
		obj.GetComponent<GatchaLootCard>().ParentChanged();
	}

	/// <summary>
	/// Called when the last card lands; flipping starts again from the first card.
	/// </summary>
	public void DoneShowCards()
	{
		_currentCard = 0;
		NextFlipCard();
	}

	/// <summary>
	/// Shows one card and sends it to the anchor matching its index, scaling it to 1.5 over the
	/// same time. Cards are launched every nextCard seconds; the last card's move completion starts
	/// the flips.
	/// </summary>
	public void NextShowCard()
	{
		GatchaLootCard card = _cards[_currentCard];
		card.gameObject.SetActive(true);
		card.Appear();

		LTDescr ltDescr = LeanTween.move(card.gameObject, _cardAnchorsLayoutRoot.GetChild(_currentCard).position, _delays.cardTravel);
		SFXEvent sfx = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Travel_Card);
		sfx.SendSFXEvent();
		
		ltDescr.setEase(_delays.cartTravelTween);
		LeanTween.scale(card.gameObject, Vector3.one * 1.5f, _delays.cardTravel);
		LeanTween.delayedCall(_delays.cardTravel / 3f, CardReparent).setOnCompleteParam(card.gameObject);
		_currentCard++;
		if (_currentCard < _cards.Count)
		{
			LeanTween.delayedCall(_delays.nextCard, NextShowCard);
		}
		else
		{
			ltDescr.setOnComplete(DoneShowCards);
		}
	}

	/// <summary>
	/// Takes up to five items starting at _currentLootIndex and replaces the current cards with
	/// new, hidden ones.
	/// </summary>
	private void SetNextLoot()
	{
		List<LootInfo> list = new List<LootInfo>();
		Dictionary<string, int> currentShards = new Dictionary<string, int>();
		List<string> unlockedchar = new List<string>();

		while (list.Count < 5 && _currentLootIndex < _loot.Count)
		{
			list.Add(_loot[_currentLootIndex]);
			if (_loot[_currentLootIndex].LootInfoType == LootInfoType.CharacterShards)
			{
				string charId = ((_loot[_currentLootIndex] as CharacterShards)).StaticId;
				if (currentShards.ContainsKey(charId))
				{
					currentShards[charId] += (_loot[_currentLootIndex] as CharacterShards).Shards;
					if (!(_loot[_currentLootIndex] as CharacterShards).Character.InCrew && currentShards[charId] >= (_loot[_currentLootIndex] as CharacterShards).Character.CharacterUpgradeRequirements.Unlock && !unlockedchar.Contains(charId))
					{
						currentShards[charId] = 0;
						unlockedchar.Add(charId);
					}
				}
			}
			_currentLootIndex++;
		}

		DestroyCards();
		GatchaLootCard card = null;
		foreach (LootInfo t in list)
		{
			// Each card starts under _cardCropper at the position of anchor child 0.
			GameObject lootCard = Instantiate(_lootCardPrefab) as GameObject;
			lootCard.ReParent(_cardCropper);
			card = lootCard.GetComponent<GatchaLootCard>();
			card.SetLoot(t);
			if (t.LootInfoType == LootInfoType.Gear)
			{
				// Gear cards read the atlas loaded for their weapon type in InitLoots.
				card.SetAtlas(_gearAtlas[(t as GearLootInfo).Gear.WeaponType]);
			}
			card.gameObject.SetActive(false);
			card.transform.position = _lootCardAnchors.GetChild(0).position;
			_cards.Add(card);
		}

		_currentCard = 0;
		// The anchor child index equals the batch size, so _lootCardAnchors needs a layout child
		// for each batch size from one to five.
		_cardAnchorsLayoutRoot = _lootCardAnchors.GetChild(list.Count);
	}	
	
	/// <summary>
	/// A full-screen tap opens the chest while it waits, otherwise it acts as Continue.
	/// </summary>
	private void OnFullScreenInput()
	{
		if (_openingChest)
		{
			OpenChest();
		}
		else
		{
			GatchaContinue();
		}
	}
	
	/// <summary>
	/// Detects a swipe of the first touch, using positions clamped to the camera and scaled to 0–1.
	/// Example: ratio 0.2, Up, start y 0.30, current y 0.55 gives 0.25 &gt; 0.2, so the slide is
	/// complete.
	/// </summary>
	private class SlideChecker
	{
		public enum Direction
		{
			Left,
			Right,
			Up,
			Down
		}
		
		private Camera    _cam;
		private float     _slideRatio;
		private Direction _direction;
		private bool      _slideCompleted;
		private float     _initialX;
		private float     _initialY;
		
		public SlideChecker(Camera cam, float slideRatio, Direction direction)
		{
			_cam            = cam;
			_slideRatio     = slideRatio;
			_direction      = direction;
		}
		
		public void Update()
		{
			// Once complete it stays complete; nothing resets the flag, so a new checker is made
			// for each chest.
			if (_slideCompleted)
			{
				return;
			}
			
			bool gotInput = false;
			float currentX = 0;
			float currentY = 0;
		
			// A touch that has just begun records the start point. Any other phase, including
			// Ended, is compared with the start.
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				_initialX = Mathf.Clamp(Input.GetTouch(0).position.x, 0, _cam.pixelWidth) / _cam.pixelWidth;
				_initialY = Mathf.Clamp(Input.GetTouch(0).position.y, 0, _cam.pixelHeight) / _cam.pixelHeight;
			}
			else if (Input.touchCount > 0 && Input.GetTouch(0).phase != TouchPhase.Began)
			{
				currentX = Mathf.Clamp(Input.GetTouch(0).position.x, 0, _cam.pixelWidth) / _cam.pixelWidth;
				currentY = Mathf.Clamp(Input.GetTouch(0).position.y, 0, _cam.pixelHeight) / _cam.pixelHeight;
				gotInput = true;
			}
			
			if (gotInput)
			{
				switch (_direction)
				{
				case Direction.Left:
					// Each direction needs movement strictly greater than the ratio. Movement the
					// other way gives a negative difference and never completes.
					_slideCompleted = _initialX - currentX > _slideRatio;
					break;
				case Direction.Right:
					_slideCompleted = currentX - _initialX > _slideRatio;
					break;
				case Direction.Up:
					_slideCompleted = currentY - _initialY > _slideRatio;
					break;
				case Direction.Down:
					_slideCompleted = _initialY - currentY > _slideRatio;
					break;
				}
			}
		}
		
		public bool SlideComplete()
		{
			return _slideCompleted;
		}
	}
}
