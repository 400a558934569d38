/*
 * When enabled, looks up the prefight character list component registered under the name in
 * _cameoListComponent.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class CharacterFocus : MonoBehaviour 
	{
		[SerializeField]
		private string _cameoListComponent;

		[SerializeField]
		private string _characterName;

		private void OnEnable()
		{
			var listComponent = RegisterComponent.GetComponent<UIPrefightCharacterListComponent>(_cameoListComponent);
		}
	}
}
