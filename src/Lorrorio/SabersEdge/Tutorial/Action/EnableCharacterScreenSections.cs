/*
 * On enable, switches selected controls of the character screen's details, train, skills and
 * equipment parts on or off. Every sub-component is resolved first from the screen registered as
 * CharacterScreen, inactive children included. Each section flag is then checked: a set flag
 * applies the shared _enable value to that control, and an unset flag leaves it as it is.
 * Exception lists are passed to the sub-components along with the value.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableCharacterScreenSections : MonoBehaviour 
	{
		/// <summary>
		/// One state for all selected sections, so a single instance cannot enable some sections
		/// while disabling others.
		/// </summary>
		[SerializeField]
		private bool _enable = false;

		[SerializeField, Header("Character")]
		private bool _previousButton = false;
		[SerializeField]
		private bool _nextButton = false;
		[SerializeField]
		private bool _backButton = false;
		[SerializeField]
		private bool _swipe = false;
		[SerializeField]
		private bool _tabs = false;
		[SerializeField]
		private List<int> _tabsExceptionsIndexes = null;

		[SerializeField, Header("Train")]
		private bool _xpPacks = false;
		[SerializeField]
		private List<string> _xpPackExceptionsIds = null;
		[SerializeField]
		private bool _rarityUpgradeButton = false;
		[SerializeField]
		private bool _trainFindButton = false;

		[SerializeField, Header("Skills")]
		private bool _skills = false;
		[SerializeField]
		private List<AbilityType> _skillExceptions = null;
		[SerializeField]
		private bool _skillUpgradeButton = false;

		[SerializeField, Header("Equipment")]
		private bool _gears = false;
		[SerializeField]
		private List<int> _gearsExceptionIndexes = null;
		[SerializeField]
		private bool _setButton = false;
		[SerializeField]
		private bool _equipButton = false;
		[SerializeField]
		private bool _equipmentFindButton = false;

		private void OnEnable()
		{
			var characterScreenComponent = RegisterComponent.GetComponent<UICharacterScreenComponent>("CharacterScreen");

			// All five lookups run whether or not their section is selected, and each [0] needs a
			// match, so the screen must contain every part even when only one flag is set.
			var detailsComponent = characterScreenComponent.GetComponentsInChildren<UICharacterScreenDetailsComponent>(true)[0];

			var trainComponent = characterScreenComponent.GetComponentsInChildren<UICharacterScreenDetailsTrainComponent>(true)[0];
			// The XP pack view is searched only under the train component, not the whole screen.
			var xpPackView = trainComponent.GetComponentsInChildren<UIXpPackView>(true)[0];

			var skillsComponent = characterScreenComponent.GetComponentsInChildren<UICharacterScreenDetailsSkillsComponent>(true)[0];

			var equipmentComponent = characterScreenComponent.GetComponentsInChildren<UICharacterScreenDetailsEquipmentComponent>(true)[0];

			// Details
			if (_previousButton)
			{
				detailsComponent.EnablePreviousButton(_enable);
			}
			if (_nextButton)
			{
				detailsComponent.EnableNextButton(_enable);
			}
			if (_backButton)
			{
				detailsComponent.EnableBackButton(_enable);
			}

			if (_swipe)
			{
				detailsComponent.EnableSwipe(_enable);
			}

			if (_tabs)
			{
				detailsComponent.EnableTabs(_enable, _tabsExceptionsIndexes);
				// When tabs are disabled, each tab index from 0 to 2 gets its notifier shown only
				// if that index is in the exception list. For example, exceptions {1} shows tab
				// 1's notifier and hides those of tabs 0 and 2. The list must not be null on this
				// path.
				if (!_enable)
				{
					// The bound of 3 covers tab indexes 0, 1 and 2 only, so a larger index in the
					// exception list gets no notifier call here.
					for (int i = 0; i < 3; ++i)
					{
						detailsComponent.EnableNotifier(_tabsExceptionsIndexes.Contains(i), i);
					}
				}
			}

			// Xp
			if (_xpPacks)
			{
				xpPackView.EnablePacks(_enable, _xpPackExceptionsIds);
			}
			if (_rarityUpgradeButton)
			{
				trainComponent.EnableRarityUpgrade(_enable);
			}
			if (_trainFindButton)
			{
				trainComponent.EnableFindButton(_enable);
			}

			// Skills
			if (_skills)
			{
				skillsComponent.EnableSkills(_enable, _skillExceptions);
			}
			if (_skillUpgradeButton)
			{
				skillsComponent.EnableUpgradeButton(_enable);
			}

			// Equipment
			if (_gears)
			{
				equipmentComponent.EnableWeapons(_enable, _gearsExceptionIndexes);
			}
			if (_setButton)
			{
				equipmentComponent.EnableSetButton(_enable);
			}
			if (_equipButton)
			{
				equipmentComponent.EnableEquipButton(_enable);
			}
			if (_equipmentFindButton)
			{
				equipmentComponent.EnableFindButton(_enable);
			}
		}
	}
}
