/*
 * Shows a character's level, an XP bar and a capped state, and can animate XP being added. Init
 * takes the character's level and remaining XP as the baseline. UpdateCharacter compares the
 * character with its last snapshot and turns the change into an XP amount. SetXpDiff draws or
 * tweens that amount, and UpdateBar replays it from the baseline, levelling up through the design
 * table until the rank's level cap. Tweens and the progress audio bus are stopped before each new
 * run.
 */
using System;
using UnityEngine;
using Lorrorio.Localization;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Events;

public class UICharacterLevel : MonoBehaviour
{
    [SerializeField]
    private UILabel     _levelLabel;
    [SerializeField]
    private UISprite    _levelBgSprite;
    [SerializeField]
    private GameObject	_maxedGO;
    [SerializeField]
    private UILabel		_cappedLabel;
    [SerializeField]
    private UILabel		_xpLabel;

    [SerializeField]
    private UIProgressBar	_progressBar;
    [SerializeField]
    private UISprite		_progressBarSprite;
    [SerializeField]
    private UISprite		_progressBarBGSprite;

    private Lorrorio.SabersEdge.Data.Character _character;

    private int _xpDiff; // Not comparable with XP for next level from character. Added xp, used for xp anim

    /// <summary>
    /// Last snapshot of the character, compared against the character in UpdateCharacter; _level
    /// and _xpForNextLevel hold the baseline the bar counts from.
    /// </summary>
    private int _newLevel;
    private int _newXpForNextLevel;
    private int _level;
    private int _xpForNextLevel;

    [SerializeField]
    private float _animTimeTotal = 1.5f;

    [SerializeField]
    private LeanTweenType _tweenEaseType = LeanTweenType.easeInOutCubic;

    public void Init(Lorrorio.SabersEdge.Data.Character character)
    {
        // Stop anims
        LeanTween.cancel(gameObject);
        // Stops any bar tween and progress sound left over from the previous character.
        MasterAudio.StopBus(UIAudio.BusProgress);

        _character = character;
        _xpDiff = 0;

        _levelBgSprite.spriteName = SpriteInfos.GetLevelIconBackgroundForRarity(character.Rarity);
		_progressBarBGSprite.color = SpriteInfos.GetProgressBarSpriteColorForRarity(character.Rarity);

        _level = _character.Level;
        _xpForNextLevel = _character.XpForNextLevel;

        _newLevel = _level;
        _newXpForNextLevel = _xpForNextLevel;

        // Zero added XP draws the character's current level and progress as they stand.
        UpdateBar(0);
    }

    public void UpdateCharacter()
    {
        // Does nothing unless the character changed since the last snapshot; the previous snapshot
        // becomes the baseline for the animation.
        if((_newLevel != _character.Level) || (_newXpForNextLevel != _character.XpForNextLevel))
        {
            _level = _newLevel;
            _xpForNextLevel = _newXpForNextLevel;

            _newLevel = _character.Level;
            _newXpForNextLevel = _character.XpForNextLevel;

            int xp = 0;

            if (_newLevel == _level)
            {
                // Same level: the gain is how much the remaining XP shrank, e.g. 40 remaining down
                // to 10 gives 30.
                xp += _xpForNextLevel - _newXpForNextLevel;
            }
            else
            {
                xp += _xpForNextLevel;
                // Level changed: the rest of the old level plus the progress into the new one. For
                // example, old level 3 with 40 remaining, new level 5 with 100 of 200 remaining,
                // and 150 for level 4 gives 40 + 100 + 150 = 290.
                xp += DataManager.Instance.DesignConfiguration.GetXpForNextLevel(_newLevel) - _newXpForNextLevel;
                
            }

            // Adds the full requirement of each level passed through completely between the old
            // and new level.
            for(int level = _level + 1; level < _newLevel; level++)
            {
                xp += DataManager.Instance.DesignConfiguration.GetXpForNextLevel(level);
            }

            // Resetting first makes the tween start from the baseline at 0 rather than from an
            // earlier amount.
            _xpDiff = 0;
            SetXpDiff(xp, true);
        }
    }

    public void SetXpDiff(int xp, bool animated = false)
    {
        LeanTween.cancel(gameObject);
        MasterAudio.StopBus(UIAudio.BusProgress);
        // The previous amount is the tween's starting point, so repeated calls continue from what
        // is already drawn.
        int lastXpDiff = _xpDiff;
        _xpDiff = xp;
        if (animated)
        {
            UpdateBarAnim(lastXpDiff);
        }
        else
        {
            UpdateBar(_xpDiff);

        }
    }

	// Update anims for bar
    private void UpdateBarAnim(int lastXpDiff)
    {
        SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, UIAudio.SFX_Progress, null, 1f, null, 0f, null);
        sfxEvent.SendSFXEvent();
        // Tweens the added XP from the last value to the new one over _animTimeTotal seconds,
        // redrawing the bar on every step.
        LeanTween.value(gameObject, UpdateXpDiff, (float)lastXpDiff, (float)_xpDiff, _animTimeTotal).setEase(_tweenEaseType).setOnComplete(OnAnimComplete);
    }

    private void OnAnimComplete()
    {
        MasterAudio.StopBus(UIAudio.BusProgress);
    }

    private void UpdateXpDiff(float xp)
	{
        // Tween values are rounded to the nearest whole XP, with exact halves going to the even
        // number, before drawing.
        UpdateBar((int)Math.Round(xp, 0));
	}

    private void UpdateBar(int xpDiffToAdd)
	{
        int characterLevelCap = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank);
        int currentLevel = _level;

        // A crew member starts from its stored remaining XP; any other character is drawn as if at
        // the start of its level.
        int currentLevelXPRemainingForNextLevel = _character.InCrew ? _xpForNextLevel : DataManager.Instance.DesignConfiguration.GetXpForNextLevel(currentLevel);

        // One level-up is checked outside the loop, so a level with nothing remaining still
        // counts; it stops at the cap like the loop does.
        if (xpDiffToAdd >= currentLevelXPRemainingForNextLevel && currentLevel < characterLevelCap)
        {
            currentLevel++;
            xpDiffToAdd -= currentLevelXPRemainingForNextLevel;
            currentLevelXPRemainingForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(currentLevel);
        }

        // Spends the rest level by level. If XP is left over but the remaining requirement is
        // larger, it only lowers the remaining amount. Stops at the cap even if XP is left.
        while(xpDiffToAdd > 0 && currentLevel < characterLevelCap)
        {
            if (xpDiffToAdd >= currentLevelXPRemainingForNextLevel)
            {
                currentLevel++;
                xpDiffToAdd -= currentLevelXPRemainingForNextLevel;
                currentLevelXPRemainingForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(currentLevel);
            }
            else
            {
                currentLevelXPRemainingForNextLevel -= xpDiffToAdd;
                xpDiffToAdd = 0;
            }
        }

        _levelLabel.text = currentLevel.ToString();

        // At or above the cap, the bar shows full with the capped text instead of XP numbers.
        if (characterLevelCap <= currentLevel)
        {
            _progressBar.value = 1;
			_progressBarSprite.spriteName = SpriteInfos.GetXpProgressBarSprite(true);

            _cappedLabel.text = Localization.GetString("UI_CharacterLevelCapped");
            _cappedLabel.gameObject.SetActive(true);
            _xpLabel.gameObject.SetActive(false);

            _maxedGO.SetActive(true);
        }
        else
        {
            int xpForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(currentLevel);
            // Progress is the level's requirement minus what remains. For example, 30 XP into a
            // level of 150 shows "30/150" and a bar at 0.2.
            int levelCurrentXP = xpForNextLevel - currentLevelXPRemainingForNextLevel;

            _xpLabel.text = levelCurrentXP + "/" + xpForNextLevel;

            float ratio = (float)levelCurrentXP / (float)xpForNextLevel;
            _progressBar.value = ratio;

			_progressBarSprite.spriteName = SpriteInfos.GetXpProgressBarSprite(false);

            _cappedLabel.gameObject.SetActive(false);
            _xpLabel.gameObject.SetActive(true);
            _maxedGO.SetActive(false);
        }
    }
}
