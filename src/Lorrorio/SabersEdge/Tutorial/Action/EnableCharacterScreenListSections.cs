/*
 * On enable, applies one on/off value to chosen sections of the character screen list: filters,
 * character input, scroll view and back button. Each section flag only decides whether that
 * section is touched, while _enable sets its state, so sections left unselected keep their current
 * state.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableCharacterScreenListSections : MonoBehaviour 
	{
		[SerializeField]
		private bool _enable = false;

		[SerializeField, Header("Sections")]
		private bool _filters = false;

		[SerializeField]
		private bool _characters = false;
		/// <summary>
		/// Passed to EnableCharactersInput together with the state, and only when _characters is
		/// set.
		/// </summary>
		[SerializeField]
		private List<string> _characterExceptionIds = null;

		[SerializeField]
		private bool _scrollView = false;

		[SerializeField]
		private bool _backButton = false;

		private void OnEnable()
		{
			var characterScreenComponent = RegisterComponent.GetComponent<UICharacterScreenComponent>("CharacterScreen");
			// Passing true also finds the list while its object is inactive, and [0] needs at
			// least one match.
			var listComponent = characterScreenComponent.GetComponentsInChildren<UICharacterScreenListComponent>(true)[0];

			if (_filters)
			{
				listComponent.EnableFilters(_enable);
			}

			if (_characters)
			{
				listComponent.EnableCharactersInput(_enable, _characterExceptionIds);
			}

			if (_scrollView)
			{
				listComponent.EnableScrollView(_enable);
			}

			if (_backButton)
			{
				listComponent.EnableBackButton(_enable);
			}
		}
	}
}
