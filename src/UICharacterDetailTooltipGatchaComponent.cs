/*
 * A Unity tooltip that fills its widgets from a Character: name, rarity, health and shield bars,
 * level progress and ability icons. It can also animate experience gained across level-ups.
 * ShowCharacterStats populates everything and registers for chest events. It also hides the root
 * panel until a delayed task re-enables it two frames later. Close undoes the registration, tweens
 * and tasks, then deactivates the object. The XP animation starts only from OnChestEvent while
 * _xpAnim is set, and reads the shared level and XP fields below.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class UICharacterDetailTooltipGatchaComponent : MonoBehaviour
{
	public UILocalize NameLabel;

	public UIProgressBar LevelProgressBar;

	public UILabel LevelLabel;

	public UILabel PowerLabel;

	public UILabel ExperienceLabel;

	public UILabel ExpericenceDifferenceLabel;

	public UICharacterDetailPanelComponent DetailComponent;

	public GameObject AbilityIconContainer;

	[SerializeField]
	private UILabel _rarityLabel;

	[SerializeField]
	private UISprite _rarityIconSprite;

	[SerializeField]
	private UI2DSprite _meleeIcon;

	[SerializeField]
	private UI2DSprite _rangedIcon;

	[SerializeField]
	private UI2DSprite _specialIcon;

	[SerializeField]
	private UI2DSprite _defenseIcon;

	public UIStatBarComponent HealthProgress;

	public UIStatBarComponent ShieldProgress;

	[SerializeField]
	private GameObject _duplicateCharacterUpgradeLabelGO;

	[SerializeField]
	private GameObject _duplicateCharacterRarityLabelGO;

	[SerializeField]
	private UISprite _levelBackgroundSprite;

	private bool _isLevelingUp;

	[SerializeField]
	private UIPanel _rootPanel;

	[SerializeField]
	private bool _inGame;

	/// <summary>
	/// Coroutine wrapper started in ShowCharacterStats; Close stops it so the panel is not
	/// re-enabled after closing.
	/// </summary>
	private Task _delayActivateTask;

	private Task _xpAnimTask;

	/// <summary>
	/// XP values in these fields count XP still needed to reach the next level, not XP earned;
	/// UpdateXpValue converts them to earned amounts.
	/// </summary>
	private int _requiredXpForNextLevel;

	private int _lastLevel;

	private int _level;

	private int _lastXpForNextLevel;

	private int _xpForNextLevel;

	private bool _xpAnim;

	/// <summary>
	/// Rank-based level cap, reloaded on every ShowCharacterStats call; at or above it the bar and
	/// label show a full level.
	/// </summary>
	private int _levelCap;

	private void Awake()
	{
		HealthProgress.MaxValue = 100f;
		if ((bool)ShieldProgress)
		{
			ShieldProgress.MaxValue = 100f;
		}
	}

	private void OnEnable()
	{
		// Resets both bars to zero on each activation before ShowCharacterStats sets real values.
		HealthProgress.SetStat(0f, true, false, 0, false);
		if ((bool)ShieldProgress)
		{
			ShieldProgress.SetStat(0f, true, false, 0, false);
		}
	}

	public void Close()
	{
		// Matches the Register call in ShowCharacterStats.
		GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<ChestEvent>(this, OnChestEvent);
		LeanTween.cancel(base.gameObject);
		if (_delayActivateTask != null)
		{
			_delayActivateTask.Stop();
			_delayActivateTask = null;
		}
		if (_xpAnimTask != null)
		{
			_xpAnimTask.Stop();
			_xpAnimTask = null;
		}
		_xpAnim = false;
		base.gameObject.SetActive(value: false);
	}

	public void OnPress()
	{
		Close();
	}

	private IEnumerator DelayActivate()
	{
		// Waits two frames before enabling the root panel, so the widgets are filled before the
		// panel is shown.
		yield return null;
		yield return null;
		_rootPanel.enabled = true;
	}

	private void SetLevelProgressBar(Character character)
	{
		LevelLabel.text = character.Level.ToString();
		PowerLabel.text = character.Shards.ToString();
		UpdateCharacterExperience(character);
		_levelBackgroundSprite.spriteName = SpriteInfos.GetLevelIconBackgroundForRarity(character.Rarity);
		// At the cap the label shows the cap itself, even if the character's level is higher, and
		// the bar is full.
		if (_levelCap <= character.Level)
		{
			LevelProgressBar.value = 1f;
			LevelLabel.text = _levelCap.ToString();
			return;
		}
		int xpForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(character.Level);
		// Example: a requirement of 200 with 50 still needed gives 150 earned and a bar value of
		// 0.75.
		int xpEarned = xpForNextLevel - character.XpForNextLevel;
		float value = (float)xpEarned / xpForNextLevel;
		LevelProgressBar.value = value;
	}

	private void UpdateCharacterExperience(Character character)
	{
		if (_levelCap <= character.Level)
		{
			// At the cap the previous level's requirement is shown as a full "N/N" pair.
			int xpForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(character.Level - 1);
			ExperienceLabel.text = xpForNextLevel + "/" + xpForNextLevel;
		}
		else
		{
			int xpForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(character.Level);
			int xpEarned = xpForNextLevel - character.XpForNextLevel;
			ExperienceLabel.text = xpEarned + "/" + xpForNextLevel;
		}
	}

	private void UpdateRarity(Character character)
	{
		RarityLevel rarity = character.Rarity;
		RarityLevelConfiguration characterRarityConfiguration = RarityLevelConfiguration.GetCharacterRarityConfiguration(rarity);
		_rarityLabel.text = character.GetLocalizedRarity();
		// With no configuration, the label keeps whatever gradient it had before.
		if (characterRarityConfiguration != null)
		{
			_rarityLabel.gradientTop = characterRarityConfiguration.TextGradientColorTop;
			_rarityLabel.gradientBottom = characterRarityConfiguration.TextGradientColorBottom;
		}
		_rarityIconSprite.spriteName = SpriteInfos.GetRarityGemForRarity(rarity);
		_levelBackgroundSprite.spriteName = SpriteInfos.GetLevelIconBackgroundForRarity(rarity);
	}

	public void ShowCharacterStats(Character character)
	{
		// Registered on every call; Close is the place it is removed.
		GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<ChestEvent>(this, OnChestEvent);
		_duplicateCharacterUpgradeLabelGO.SetActive(value: false);
		_duplicateCharacterRarityLabelGO.SetActive(value: false);
		_xpAnim = false;
		// Stops any running XP animation so a new character starts from a static view.
		LeanTween.cancel(base.gameObject);
		if (_xpAnimTask != null)
		{
			_xpAnimTask.Stop();
			_xpAnimTask = null;
		}
		if (character != null)
		{
			_levelCap = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank);
			ExpericenceDifferenceLabel.text = string.Empty;
			// Kept disabled until DelayActivate enables it two frames later.
			_rootPanel.enabled = false;
			base.gameObject.SetActive(value: true);
			_delayActivateTask = new Task(DelayActivate(), true);
			if ((bool)NameLabel)
			{
				NameLabel.key = character.Localization.Name;
				NameLabel.Localize();
			}
			UpdateRarity(character);
			if ((bool)ShieldProgress)
			{
				ShieldProgress.MaxValue = character.MaxDefence;
				ShieldProgress.SetStat(character.Defence, true, false, 0, false);
			}
			if ((bool)HealthProgress)
			{
				int health = character.GetCombatStats().Health;
				// Outside a game both current and max come from combat stats; in a game the
				// character's current health is used.
				float value = ((!_inGame) ? health : character.Health);
				int max = ((!_inGame) ? health : character.Health);
				HealthProgress.MaxValue = health;
				HealthProgress.SetStat(value, true, true, max, false);
			}
			else
			{
				HealthProgress.MaxValue = character.GetCombatStats().Health;
				HealthProgress.SetStat(0f, true, false, 0, false);
			}
			DetailComponent.ShowCharacterStats(character, false);
			SetLevelProgressBar(character);
			// Takes the first tile in the distribution matching each ability type; if none
			// matches, that icon keeps its previous sprite.
			TileType tileType = character.OffensiveSkills.TileDistribution.Select((TileWeight td) => td.Type).FirstOrDefault((TileType t) => t.AbilityType == AbilityType.AttackMelee);
			TileType tileType2 = character.OffensiveSkills.TileDistribution.Select((TileWeight td) => td.Type).FirstOrDefault((TileType t) => t.AbilityType == AbilityType.AttackRanged);
			TileType tileType3 = character.OffensiveSkills.TileDistribution.Select((TileWeight td) => td.Type).FirstOrDefault((TileType t) => t.AbilityType == AbilityType.Special);
			TileType tileType4 = character.OffensiveSkills.TileDistribution.Select((TileWeight td) => td.Type).FirstOrDefault((TileType t) => t.AbilityType == AbilityType.Faction);
			if (tileType != null)
			{
				_meleeIcon.sprite2D = tileType.GetPrefab().GetComponent<BaseTileComponent>().SpriteIconIdle;
			}
			if (tileType2 != null)
			{
				_rangedIcon.sprite2D = tileType2.GetPrefab().GetComponent<BaseTileComponent>().SpriteIconIdle;
			}
			if (tileType3 != null)
			{
				_specialIcon.sprite2D = tileType3.GetPrefab().GetComponent<BaseTileComponent>().SpriteIconIdle;
			}
			if (tileType4 != null)
			{
				// The Faction ability's icon is shown in the defense slot.
				_defenseIcon.sprite2D = tileType4.GetPrefab().GetComponent<BaseTileComponent>().SpriteIconIdle;
			}
		}
	}

	private void PlayXpAnim()
	{
		// Clears the flag right after starting, so one TooltipDisplayed event triggers the
		// animation only once.
		_xpAnimTask = new Task(XpAnim(), true);
		_xpAnim = false;
	}

	private IEnumerator XpAnim()
	{
		// Seconds needed to drain a full level's requirement; partial amounts scale from this.
		float barTime = 3f;
		yield return new WaitForSeconds(0.5f);
		// Steps through each level-up, stopping at the target level or the cap, whichever comes
		// first.
		while (_lastLevel < _level && _lastLevel < _levelCap)
		{
			// Example: 100 of 200 still needed gives 100/200 × 3 = 1.5 seconds.
			float animTime = (float)_lastXpForNextLevel / (float)_requiredXpForNextLevel * barTime;
			LeanTween.value(base.gameObject, UpdateXpValue, _lastXpForNextLevel, 0f, animTime).setEase(LeanTweenType.easeInOutCubic);
			yield return new WaitForSeconds(animTime);
			// Raises the level label, then pulses its scale 1→2→1 over 0.4 seconds.
			_lastLevel++;
			LevelLabel.text = _lastLevel.ToString();
			LeanTween.value(base.gameObject, UpdateLevelScale, 1f, 2f, 0.2f).setEase(LeanTweenType.easeInOutCubic);
			yield return new WaitForSeconds(0.2f);
			LeanTween.value(base.gameObject, UpdateLevelScale, 2f, 1f, 0.2f).setEase(LeanTweenType.easeInOutCubic);
			yield return new WaitForSeconds(0.2f);
			// The new level's full requirement becomes the remaining XP, so the next pass drains
			// from an empty bar.
			_requiredXpForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(_lastLevel);
			_lastXpForNextLevel = _requiredXpForNextLevel;
		}
		// The final partial tween runs from the current remaining XP to the target; Abs keeps the
		// duration positive either way.
		float animTime2 = Mathf.Abs((float)(_lastXpForNextLevel - _xpForNextLevel) / (float)_requiredXpForNextLevel * barTime);
		LeanTween.value(base.gameObject, UpdateXpValue, _lastXpForNextLevel, _xpForNextLevel, animTime2).setEase(LeanTweenType.easeInOutCubic);
	}

	private void UpdateXpValue(float v)
	{
		// Once the cap is reached, every tween tick shows a full bar, however far the tween has
		// run.
		if (_lastLevel >= _levelCap)
		{
			int xpForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(_lastLevel - 1);
			LevelProgressBar.value = 1f;
			ExperienceLabel.text = xpForNextLevel + "/" + xpForNextLevel;
		}
		else
		{
			// v is remaining XP; for example v = 50 with a requirement of 200 gives 0.75 and
			// "150/200".
			LevelProgressBar.value = (float)(_requiredXpForNextLevel - v) / (float)_requiredXpForNextLevel;
			ExperienceLabel.text = (int)((float)_requiredXpForNextLevel - v) + "/" + _requiredXpForNextLevel;
		}
	}

	private void UpdateLevelScale(float v)
	{
		// Only x and y scale; z stays at 1.
		LevelLabel.transform.localScale = new Vector3(v, v, 1f);
	}

	private void OnChestEvent(ChestEvent chestEvent)
	{
		// Other chest event types are ignored, and so is this one unless an XP animation is
		// pending.
		if (chestEvent.Type == ChestEventType.TooltipDisplayed && _xpAnim)
		{
			PlayXpAnim();
		}
	}
}
