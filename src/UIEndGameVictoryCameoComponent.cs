using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using System.Collections;
using UnityEngine;
using Color = UnityEngine.Color;

/// <summary>
/// UI Component used to show a Character's unit in the Endgame screen after winning a battle
/// </summary>
public class UIEndGameVictoryCameoComponent : MonoBehaviour
{
	#region Constants

	//Check LeanTween.Type names for easing type names
	[SerializeField]
	private float _sliderSpeed = 1;

	/// <summary>
	/// Easing curve for the XP bar tween.
	/// </summary>
	[SerializeField]
	private LeanTweenType _sliderTweenType = LeanTweenType.easeInOutQuad;

	#endregion

	#region Members

	/// <summary>
	/// Character's unit icon
	/// </summary>
	[SerializeField]
	private UITexture _icon;

	/// <summary>
	/// Character's rarity
	/// </summary>
	[SerializeField]
	private UISprite _rarityFrame;

	/// <summary>
	/// Character's rarity
	/// </summary>
	[SerializeField]
	private UISprite _rarityBackground;

	/// <summary>
	/// Character's faction
	/// </summary>
	[SerializeField]
	private UISprite _factionIcon;

	/// <summary>
	/// Character's experience gauge
	/// </summary>
	[SerializeField]
	private UISlider _xpSlider;

	/// <summary>
	/// Character's level while doing the experience gauge
	/// </summary>
	[SerializeField]
	private UILabel _xpLevel;

	/// <summary>
	/// Character's level
	/// </summary>
	[SerializeField]
	private UILabel _levelLabel;

	/// <summary>
	/// Character's power level
	/// </summary>
	[SerializeField]
	private UILabel _powerLabel;

	[SerializeField]
	private Animator _animator;
	
	[SerializeField]
	private GameObject _deadOverlayGO;

	/// <summary>
	/// Character the cameo is showing
	/// </summary>
	private Character _character;

	/// <summary>
	/// Level of the character before the match
	/// </summary>
	private int _currentLevel;

	/// <summary>
	/// XP of the character before the match
	/// </summary>
	private int _xpForNextLevel;

	/// <summary>
	/// Bool used to know if the character has done a level up
	/// </summary>
	private bool _levelUp;

    /// <summary>
    /// Set only in Init; _levelUp, by contrast, tracks the current tween segment.
    /// </summary>
    private bool _hasALevelUp;

	/// <summary>
	/// Variable used to store the Cameo's depth before levelUp
	/// </summary>
	private int _lastDepth;

	/// <summary>
	/// Xp bar animation task
	/// </summary>
	private Task _task;

	/// <summary>
	/// Reference to the endgame victory experience step component
	/// </summary>
	private UIEndGameVictoryExperienceStep _experienceStep;

    public UILabel LevelLabel;

    private int _levelCap;
    private bool _isCrewMember;

	#endregion

	#region Methods

	/// <summary>
	/// Initializes the cameo's infos with the given character
	/// </summary>
	/// <param name="characterInfo">Character infos to init the cameo with</param>
	/// <param name="experienceStep">Experience step owning the cameo</param>
	public void Init(UIEndGameVictoryComponent.VictoryCharacterInfos characterInfo, UIEndGameVictoryExperienceStep experienceStep)
	{
        // The level cap comes from the player's current rank. A unit at or above the cap shows a
        // full bar, and no XP is animated for it.
        _levelCap = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank);
		// Set character
        _character = characterInfo.Character;
        // Display starts from the pre-match values; the character object already holds the
        // post-match Level and XpForNextLevel.
        _currentLevel = characterInfo.PreviousLevel;
		_xpForNextLevel = characterInfo.PreviousXpForNextLevel;
        // A level-up animation is expected only for crew members whose level changed. Skip uses
        // this flag to decide whether to fire the "Skip" trigger.
        _hasALevelUp = _currentLevel != _character.Level && characterInfo.IsCrewMember;
		_experienceStep = experienceStep;

		// Load Unit Icon from Bundle
		_icon.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _character.Skin.CameoPortrait, typeof (Texture)) as Texture;

		// Set rarity
		_rarityFrame.spriteName = SpriteInfos.GetCardFrameForRarity(_character.Rarity);
		_rarityBackground.spriteName = SpriteInfos.GetCardBackgroundForRarity(_character.Rarity);

		// Set faction icon
		_factionIcon.spriteName = _character.Profile.Faction.MediumIconName;

        if (LevelLabel != null)
		{
			LevelLabel.text = _character.Level.ToString();
		}


		if ( _character.IsDead )
		{
			UpdateIconColor( 0.5f );
		}


		_deadOverlayGO.SetActive(_character.IsDead);

		// Set start xp
		// Compute current ratio

        _isCrewMember = characterInfo.IsCrewMember;

        // Non-crew units show no XP bar, and StartAnim does nothing for them, so they never call
        // CameoDone.
        if (!_isCrewMember)
        {
            _xpSlider.gameObject.SetActive(false);
            _xpLevel.gameObject.SetActive(false);
        }
        else if (IsLevelCapped())
		{
			SetHasMaxLevel();
		}
		else
		{
			float ratio = GetCurrentXpRatio();

			_xpSlider.value = ratio;
			_xpLevel.text = GetLevel();
		}

		// Level and power labels show the pre-match level until LevelUp raises _currentLevel.
		UpdateInfos();
	}

	private void UpdateInfos()
	{
		// Set level
		_levelLabel.text = Localization.GetString("UI_Level_Abbr_loc") + " " + _currentLevel;

		// Set power
		_powerLabel.text = Localization.GetString("UI_Power_Abbr_loc") + " " + _character.GetTotalPowerForLevel(_currentLevel);
	}

	/// <summary>
	/// Starts the anim
	/// </summary>
	public void StartAnim()
	{
        if (_isCrewMember)
        {
			// Runs Execute as a Task so that SkipToEnd can stop it partway through.
			_task = new Task(Execute(), true);
        }
	}

	/// <summary>
	/// Skips the anim and sets the final character values
	/// </summary>
	public void SkipToEnd()
	{
        // Stops the looping XP and level sounds, which would otherwise keep playing after the
        // tweens are cancelled.
        MasterAudio.StopBus( VictoryAudio.BusCharacterXP );
		MasterAudio.StopBus( VictoryAudio.BusCharacterLevel );

		if (_task != null)
		{
			_task.Stop();
		}

		// Cancel all animations
		LeanTween.cancel(gameObject);

		if (_hasALevelUp)
		{
			_animator.SetTrigger("Skip");
		}
		// Jumps straight to the post-match values, skipping any level-ups still pending.
		_currentLevel = _character.Level;
		_xpForNextLevel = _character.XpForNextLevel;

		if (IsLevelCapped())
		{
			SetHasMaxLevel();
			// CameoDone is reported only in the capped case here. Uncapped cameos report nothing
			// when skipped.
			_experienceStep.CameoDone();
		}
		else
		{
			_xpSlider.value = GetCurrentXpRatio();
			_xpLevel.text = GetLevel();
		}
	}

	private string GetLevel()
	{
		return Localization.GetString("UI_EndMatch_CharacterLevel_loc") + " " + _currentLevel;
	}

	private float GetCurrentXpRatio()
	{
		// XpForNextLevel holds the XP still missing. Example: 100 needed and 30 missing give
		// 70/100 = 0.7 filled.
		int totalXpForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(_currentLevel);
		int accumulatedXp = totalXpForNextLevel - _xpForNextLevel;

		// The cast to float avoids integer division; a zero total would give NaN or infinity.
		return (float)accumulatedXp / totalXpForNextLevel;
	}

	private bool IsLevelCapped()
	{
		return _currentLevel >= _levelCap;
	}

	private void SetHasMaxLevel()
	{
		_xpSlider.value = 1f;
		_xpLevel.text = GetLevel();
	}

	private IEnumerator Execute()
	{
		if (IsLevelCapped())
		{
			SetHasMaxLevel();
			_experienceStep.CameoDone();
		}
		else
		{
			float ratio = GetCurrentXpRatio();
			
			_xpSlider.value = ratio;
			_xpLevel.text = GetLevel();
			
			// Short pause showing the starting fill before the bar starts moving.
			yield return new WaitForSeconds(0.5f);
			
			UpdateXp(ratio);
			
			yield return null;
		}
	}

	private IEnumerator NextLevelStep()
	{
		if (IsLevelCapped())
		{
			SetHasMaxLevel();
			_experienceStep.CameoDone();
            // After reaching the cap, the level-up pose is held for one second before the step is
            // told the level-up is done.
            yield return new WaitForSeconds( 1f );
			_experienceStep.CameoLevelUpDone();
		}
		else
		{
			_xpSlider.value = 1f;
			_xpLevel.text = GetLevel();
			
			yield return new WaitForSeconds(1f);
			_experienceStep.CameoLevelUpDone();
			
			// Restores the depth that LevelUp raised, once the level-up pose is over.
			_icon.depth = _lastDepth;
			
			// After a level-up, the next level's bar fills from empty.
			UpdateXp(0f);
		}
	}

	private void UpdateXp(float from)
	{
		float to;

		// While the real level is above the displayed one, fill to 1 and raise a level-up.
		// Otherwise fill to the final ratio and finish.
		if (_character.Level > _currentLevel)
		{
			to = 1f;
			_levelUp = true;
		}
		else
		{
			_xpForNextLevel = _character.XpForNextLevel;
			to = GetCurrentXpRatio();
			_levelUp = false;
		}

		new SFXEvent( SFXEventType.SFXNormalSound, VictoryAudio.SFX_CharacterXP ).SendSFXEvent();

		// Duration scales with the distance: going from 0.2 to 1.0 at speed 1 takes 0.8 s. If to <
		// from the duration is negative.
		float duration = (to - from) * _sliderSpeed;
		LeanTween.value(gameObject, UpdateXpSlider, from, to, duration)
			.setEase(_sliderTweenType)
			.setOnComplete(OnXpSliderTweenCompleted);
	}

	private void UpdateXpSlider(float v)
	{
		_xpSlider.value = v;
	}

	/// <summary>
	/// Makes the cameo level up
	/// </summary>
	public void LevelUp()
	{
		// Change depth for GUI
		_lastDepth = _icon.depth;
		// Lifts the icon 20 depth units so it draws above neighbouring cameos during the level-up
		// animation.
		_icon.depth = _lastDepth + 20;

		++_currentLevel;
		UpdateInfos();

		_animator.SetTrigger("LevelUp");
		_task = new Task(NextLevelStep(), true);
	}

    /// <summary>
    /// Plays the SFX for the level up
    /// </summary>
    public void PlayLevelUpSFX()
    {
        MasterAudio.StopBus( VictoryAudio.BusCharacterXP );

        new SFXEvent( SFXEventType.SFXNormalSound, VictoryAudio.SFX_CharacterLevel ).SendSFXEvent();
    }

	private void OnXpSliderTweenCompleted()
	{
        MasterAudio.StopBus( VictoryAudio.BusCharacterXP );
		
		if (_levelUp)
		{
            // The step is expected to call LevelUp on this cameo, which continues the chain
            // through NextLevelStep.
            _experienceStep.CameoLevelUp(this);
		}
		else
		{
			_experienceStep.CameoDone();
		}
	}

	/// <summary>
	/// Updates the icon component's background color
	/// </summary>
	/// <param name="v">Value to use as RGB</param>
	public void UpdateIconColor(float v)
	{
		_icon.color = new Color(v, v, v);
	}

	#endregion
}
