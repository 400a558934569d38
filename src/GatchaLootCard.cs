/*
 * Drives one loot card. SetLoot stores the loot and reads its rarity by loot type, SetShardsRange
 * and SetAtlas supply data for the face, and Flip activates the face matching the loot type, then
 * sets the Animator's Rarity, UnlockChar and Rotate parameters. FlipFXCallback plays the flip
 * sounds and reads the unlock flag Flip stores, so Flip must come first. _flipped lets OnEnable
 * restore a card that was already turned.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;

public class GatchaLootCard : MonoBehaviour {
	/// <summary>
	/// Passed to Flip: UNLOCK_EVENT sets the UnlockChar animator flag and the delayed unlock sound,
	/// and BEST_ITEM shows the best-item icon on gear cards only.
	/// </summary>
	public enum CardStatus
	{
		NORMAL,
		UNLOCK_EVENT,
		BEST_ITEM
	}

	[SerializeField] private GameObject _cardBack;
	[SerializeField] private GameObject _cardFace;

	[SerializeField] private GameObject _characterFace;
	[SerializeField] private GatchaLootCardCharacter _gatchaLootCardCharacter;
	[SerializeField] private GameObject _gearFace;
	[SerializeField] private GatchaLootCardGear _gatchaLootCardGear;
	[SerializeField] private GameObject _xpPackFace;
	[SerializeField] private GatchaLootCardXpPack _gatchaLootCardXpPack;
	[SerializeField] private GameObject _currencyFace;
	[SerializeField] private GatchaLootCardCurrency _gatchaLootCardCurrency;

	[SerializeField] private GameObject _bestItemIcon;
	
	private UIAtlas _uiAtlas;
	private bool _unlockEvent;
	private float _tweenTime;
	private int _currentShards, _nextShards;
	private RarityLevel _rarity;
	private LootInfo _loot;
	private bool _flipped;

	/// <summary>
	/// Rarity is read from a different property per loot type; a type matching none of the four
	/// branches leaves _rarity from any earlier loot. Only character shards set up their face here,
	/// and keep it hidden until Flip.
	/// </summary>
	public void SetLoot(LootInfo loot)
	{
		_loot = loot;

		if (_loot.LootInfoType == LootInfoType.CharacterShards)
		{
			_rarity = (_loot as CharacterShards).Character.Rarity;
			_characterFace.GetComponent<GatchaLootCardCharacter>().Init((_loot as CharacterShards).Character);
			_characterFace.SetActive(false);
		}
		else if (_loot.LootInfoType == LootInfoType.Gear)
		{
			_rarity = (_loot as GearLootInfo).Gear.RarityLevel;
		}
		else if (_loot.LootInfoType == LootInfoType.XpPack)
		{
			_rarity = (_loot as XpPackLootInfo).XpPack.Rarity;
		}
		else if (_loot.LootInfoType == LootInfoType.Currency)
		{
			_rarity = (_loot as CurrencyLootInfo).CurrencyVisual.Rarity;
		}
	}
	
	/// <summary>
	/// Current and next shard counts for a character face; passing int.MaxValue as next makes the
	/// face show the maxed label.
	/// </summary>
	public void SetShardsRange(int current, int next)
	{
		_currentShards = current;
		_nextShards = next;
	}

	public void SetAtlas(UIAtlas uia)
	{
		_uiAtlas = uia;
	}

	public LootInfo GetLoot()
	{
		return _loot;
	}

	public RarityLevel GetRarity()
	{
		return _rarity;
	}
	
	public void Appear()
	{
		// Sends the rarity as a float, so an enum value of 3 becomes 3.0; no other parameter is
		// set here.
		gameObject.GetComponent<Animator>().SetFloat("Rarity", (float)_rarity);
	}

	public void Start()
	{
		_flipped = false;
	}

	public void OnEnable()
	{
		// A card flipped before being disabled re-sends Rarity and sets Return on re-enable
		// instead of waiting for another Flip.
		if (_flipped)
		{
			gameObject.GetComponent<Animator>().SetFloat("Rarity", (float)_rarity);
			gameObject.GetComponent<Animator>().SetBool("Return", true);
		}
	}
	
	public void FlipFXCallback()
	{
		// The rarity sound plays at once; the unlock transition sound follows one second later
		// through LeanTween, only when the last Flip passed UNLOCK_EVENT.
		PlayRaritySound();
		
		if(_unlockEvent)
		{
			LeanTween.delayedCall(1f, () => {
                SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Character_Unlock_Transition);
                sfxEvent.SendSFXEvent();
			});
		}
	}

	public void Flip(CardStatus status)
	{
			// Shard counts and the atlas must already be set, since the faces read them here.
			if (_loot.LootInfoType == LootInfoType.CharacterShards)
			{
				_characterFace.SetActive(true);
				_gatchaLootCardCharacter.SetShards((_loot as CharacterShards).Shards, _currentShards, _nextShards, (_loot as CharacterShards).IsUnlock);
			}
			else if (_loot.LootInfoType == LootInfoType.Gear)
			{
				_gearFace.SetActive(true);
				_gatchaLootCardGear.SetGear((_loot as GearLootInfo).Gear, _uiAtlas);

				if (status == CardStatus.BEST_ITEM)
				{
					_bestItemIcon.SetActive(true);
				}
			}
			else if (_loot.LootInfoType == LootInfoType.XpPack)
			{
				_xpPackFace.SetActive(true);
				_gatchaLootCardXpPack.Init(_loot as XpPackLootInfo);
			}
			else if (_loot.LootInfoType == LootInfoType.Currency)
			{
				_currencyFace.SetActive(true);
				_gatchaLootCardCurrency.Init(_loot as CurrencyLootInfo);
			}

		_flipped = true;

		//glow animation
		if((int)_rarity > 1){
			SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Energy_Glow);
			sfxEvent.SendSFXEvent();
		}
		
		// Stored for FlipFXCallback, which reads it after the flip.
		_unlockEvent = status == CardStatus.UNLOCK_EVENT;

		gameObject.GetComponent<Animator>().SetFloat("Rarity", (float)_rarity);
		gameObject.GetComponent<Animator>().SetBool("UnlockChar", _unlockEvent);
		gameObject.GetComponent<Animator>().SetTrigger("Rotate");
	}

	public void ParentChanged()
	{
		_cardBack.GetComponent<UISprite>().ParentHasChanged();
	}
    
	/// <summary>
	/// One flip sound per named rarity; any other rarity falls back to the travel card sound, so
	/// exactly one sound is sent per call.
	/// </summary>
	private void PlayRaritySound(){
		SFXEvent sfxEvent;
		if(_rarity == RarityLevel.Uncommon){
			sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Flipped_Uncommon);
		}
		else if(_rarity == RarityLevel.Rare){
			sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Flipped_Rare);
		}
		else if(_rarity == RarityLevel.Epic){
			sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Flipped_Epic);
		}
		else if(_rarity == RarityLevel.Legendary){
			sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Flipped_Legendary);
		}
		else if(_rarity == RarityLevel.Unique){
			sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Flipped_Unique);
		}
		else{
			sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Travel_Card);
		}
		sfxEvent.SendSFXEvent();
	}
}
