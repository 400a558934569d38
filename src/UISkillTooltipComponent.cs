/*
 * Shows a skill description tooltip near a click point and announces its opening and closing
 * through the default messenger. Show works out whether the skill is unlocked, formats the text,
 * stretches and positions the panel, then activates it.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class UISkillTooltipComponent : MonoBehaviour {

	[SerializeField] private UIPanel _rootPanel;
	[SerializeField] private UISprite _tooltipBackground;

	[SerializeField] private UIStretch _uiStretch;

	[SerializeField] private UILabel _label;

	private bool _isFocus;
	private int _level;
	private int _skillUnlockLevel;
	private bool _characterOwned;
	private bool _skillUnlocked = true;

	void Start ()
	{
		Hide();
	}

	public void Show(Character character, Skill skill, bool isFocus, int level, bool characterOwned, Vector2 clickPosition)
	{
		// The unlock level is the first requirement. For example, a first requirement of 5 with a
		// level 3 character gives locked, and a level 7 character gives unlocked. With a null
		// character or no requirements, both fields keep their earlier values, which start at 0
		// and true.
		if (character != null && skill.SkillLevelsInfo.CharacterLevelRequirements.Count > 0)
		{
			_skillUnlockLevel = skill.SkillLevelsInfo.CharacterLevelRequirements[0];
			_skillUnlocked = (skill.SkillLevelsInfo.CharacterLevelRequirements.Count <= 0 || character.Level >= _skillUnlockLevel);
		}

		_isFocus = isFocus;
		_level = level;
		_characterOwned = characterOwned;

		// The unlock level is passed to the formatter only when the character isn't owned or the
		// skill is locked; otherwise -1 is passed.
		_label.text = SkillHelper.GetSkillFormatted(skill, _level, _isFocus, !_characterOwned || !_skillUnlocked ? _skillUnlockLevel : -1);
		
		// need to force stretch here since at start the widget is not active
		_uiStretch.Stretch();

		// A zero click position leaves the tooltip where it is.
		if (clickPosition != Vector2.zero)
		{
			UpdatePosition(clickPosition);
		}

		gameObject.SetActive(true);

		GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new SkillTooltipOpenedEvent());
	}

	public void Hide()
	{
		// Only an active tooltip is hidden, so calling Hide on an inactive tooltip sends no closed
		// event.
		if (gameObject.activeInHierarchy)
		{
			gameObject.SetActive(false);

			GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new SkillTooltipClosedEvent());
		}
	}

	private void UpdatePosition(Vector2 position)
	{
		_rootPanel.transform.localPosition = TooltipHelper.UpdateLocalPosition(
		                                                      position,
		                                                      _rootPanel.width,
		                                                      _rootPanel.height,
		                                                      _tooltipBackground.width,
		                                                      _tooltipBackground.height);

	}
}
