/*
 * When enabled, centres the character screen's list on the configured character id and, when a
 * character object comes back and an anchor is set, attaches the anchor to that object.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class CharacterScreenListShowCharacter : MonoBehaviour 
	{
		[SerializeField]
		private string _characterId;

		[SerializeField]
		private UIAnchor _anchor = null;

		private void OnEnable()
		{
			var characterScreenComponent = RegisterComponent.GetComponent<UICharacterScreenComponent>("CharacterScreen");

			// Without the includeInactive argument, only active children are searched, and [0]
			// requires at least one list component to be found.
			var listComponent = characterScreenComponent.GetComponentsInChildren<UICharacterScreenListComponent>()[0];

			GameObject character = listComponent.CenterOnCharacter(_characterId);

			if (character != null && _anchor != null)
			{
				_anchor.container = character;
			}

		}
	}
}
