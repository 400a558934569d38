/*
 * Drives the training and rarity-upgrade part of a character details screen. Init stores the
 * character, sets up the level and XP pack views, refreshes everything through UpdateCharacter and
 * turns on the tavern light beams. UpdateCharacter reads rarity, shards, level and XP quantity
 * from that stored character and then decides whether the upgrade button and notifier are on.
 * OnUpgradeRarity shows a waiting indicator and a screen-wide input blocker, asks the game logic
 * service for the upgrade and, on success, plays effects, animates the new rarity and sends
 * CharacterRarityUpgradedEvent. Init must run before the other public methods, since several of
 * them use _character without a null check.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Events;

using GalaSoft.MvvmLight.Messaging;

public class UICharacterScreenDetailsTrainComponent : MonoBehaviour
{
    [SerializeField]
    private UICharacterLevel _characterLevel;

    [SerializeField]
    [Header("RarityUpgrade")]
    private UIRarityPanelComponent              _rarityComponent;

    [SerializeField]
    private UIShardsPanelComponent              _shardsComponent; 

    [SerializeField]
    private UIXpPackView                        _xpPackView;

    [SerializeField]
    private UIButton                            _upgradeButton;

	[SerializeField]
	private GameObject							_upgradeNotiferGO;
	
    [SerializeField]
    private UIWaitingResponseComponent          _waitingForResponseRarityUpgrade;
    
    [SerializeField]
    private UIButton                            _findButton;
    
    [SerializeField]
    [Header("RarityUpgradeBeam")]
    private Color[]                             _rarityBeamColors;

    [SerializeField]
    private GameObject[]                        _upgradeFXPrefab;
    /// <summary>
    /// The single live upgrade effect instance; PlayLevelUpAnim destroys the previous one before
    /// creating another, and ClearBeam destroys it too.
    /// </summary>
    private GameObject                          _upgradeFX;
    /// <summary>
    /// Holds the particle systems found under the current _upgradeFX, refilled on each
    /// PlayLevelUpAnim.
    /// </summary>
    private Component[]                              _ps;

    private Character                           _character;

    public void Init(Character character)
    {
        _character = character;
        _characterLevel.Init(_character);
        // The XP pack view is shown only for crew members, but it is still initialized for every
        // character.
        _xpPackView.gameObject.SetActive(_character.InCrew);
        _xpPackView.Init(_character, this);
        UpdateCharacter();

        // Runs after UpdateCharacter, so SetRarity has already tinted the beams with the rarity
        // color by the time they become visible.
        EnableBeam(true);
    }

    public void UpdateCharacter()
    {
        SetRarity();
        _shardsComponent.Set(_character);
        _characterLevel.UpdateCharacter();
        _xpPackView.UpdateQuantity();

        // Passing true leaves the decision to IsReadyToShardUpgrade on the stored character.
        EnableRarityUpgrade(true);
    }

    public void ClearBeam()
    {
        // Hides both tavern beam systems and removes any leftover upgrade effect.
        EnableBeam(false);
        if (_upgradeFX != null)
        {
            Destroy(_upgradeFX);
        }
    }

    //called by xp item and the rarity upgrade button
    public void OnUpgradeRarity()
    {
        //if there is an unlock animation which is set to play when rarity upgrade animation finish
        bool unlockScenario = !_character.InCrew;

        // unlockScenario is read before the request, so the callback sees the crew state from
        // before the upgrade.
        _waitingForResponseRarityUpgrade.EnableWaiting(true);
        // The blocker is found by its registered name; the callback turns it off again on success
        // and failure alike.
        RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(true);
        ServiceLocator.Get<IGameLogicService>().CharacterUpgrade(_character, (GameLogicResult result) =>
        {
            _waitingForResponseRarityUpgrade.EnableWaiting(false);
            RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(false);
            if (result == GameLogicResult.Success)
            {
                // The sound, the effect prefab and the rarity panel all index by _character.Rarity
                // as it reads at this moment.
                PlayLevelUpAnim();
                SetRarity(true);
                EnableRarityUpgrade(true);
                if (!unlockScenario)
                {
                    // Tracking runs only when the character was already in the crew before the
                    // upgrade.
                    DataTracker.Instance.OnRarityLevelUp(_character);
                }
                Messenger.Default.Send(new CharacterRarityUpgradedEvent());
            }
            else
            {
                //if the upgrade failed we can't do anything.            
            }
        });
    }


    public void OnFindButtonClicked()
    {
        if (_character != null)
        {
            UIItemFinderScreenComponent screen = RegisterComponent.GetComponent<UIItemFinderScreenComponent>("ItemFinderScreen");
            screen.Open(_character);
        }
    }

    private void PlayLevelUpAnim()
    {
        // Integer division makes rarities share sounds in pairs: rarities 0 and 1 use entry 0, and
        // rarity 5 uses entry 2.
        new SFXEvent(SFXEventType.SFXNormalSound, AudioSFXConstants.SFX_UnlockUpgrade[(int)_character.Rarity / 2]).SendSFXEvent();

        if (_upgradeFX != null)
        {
            Destroy(_upgradeFX);
        }

        // The prefab array is indexed directly by rarity, so it needs an entry for every rarity
        // value that can occur.
        _upgradeFX = Instantiate(_upgradeFXPrefab[(int)_character.Rarity]) as GameObject;
        _upgradeFX.transform.ReParent(RegisterComponent.GetComponent<Transform>("TavernGround"));

        // Stored as Component[]; the foreach casts each element back to ParticleSystem to play it.
        _ps = _upgradeFX.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem p in _ps)
            p.Play();

        _rarityComponent.PlayFx(_character.Rarity);
    }

    public void EnableRarityUpgrade(bool enable)
    {
        // The button and the notifier always share one state, and a null character turns both off.
        if (enable && _character != null && _character.IsReadyToShardUpgrade())
        {
            _upgradeButton.isEnabled = true;
			_upgradeNotiferGO.SetActive(true);
        }
        else
        {
            _upgradeButton.isEnabled = false;
			_upgradeNotiferGO.SetActive(false);
        }
    }

    public void EnableFindButton(bool enable)
    {
        _findButton.isEnabled = enable;
    }

    private void SetRarity(bool animated = false)
    {
        _rarityComponent.SetCharacter(_character, animated);

        // Both tavern systems take the same color, chosen by indexing _rarityBeamColors with the
        // rarity.
        RegisterComponent.GetComponent<ParticleSystem>("TavernLightBeams").startColor       = _rarityBeamColors[(int)_character.Rarity];
        RegisterComponent.GetComponent<ParticleSystem>("TavernLightParticles").startColor   = _rarityBeamColors[(int)_character.Rarity];
    }

    private void EnableBeam(bool enable)
    {
        RegisterComponent.GetComponent<ParticleSystem>("TavernLightBeams").gameObject.SetActive(enable);
        RegisterComponent.GetComponent<ParticleSystem>("TavernLightParticles").gameObject.SetActive(enable);
    }

    private void SetShards(bool animated = false)
    {
        _shardsComponent.Set(_character);
    }
	
	/// <summary>
	/// Unlike EnableRarityUpgrade, this also requires the character to be in the crew.
	/// </summary>
	public bool IsNotifierActive()
	{
		return (_character != null && _character.InCrew && _character.IsReadyToShardUpgrade());
	}
}
