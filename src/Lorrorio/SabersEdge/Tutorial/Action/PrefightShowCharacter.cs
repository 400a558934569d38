/*
 * On enable, moves the anchor onto the pre-fight list entry for _characterId, using the first
 * character list under the registered pre-fight panel, inactive children included; a missing entry
 * or anchor changes nothing.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class PrefightShowCharacter : MonoBehaviour 
    {
		[SerializeField]
		string _characterId;

		[SerializeField]
		UIAnchor _anchor;

		void OnEnable()
		{
			var preFightScreen = RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel");
            var unitsList = preFightScreen.GetComponentsInChildren<UIPrefightCharacterListComponent> (true) [0]; 
            GameObject target = unitsList.GetCharacterGameObject(_characterId);
		    if (target != null && _anchor != null)
		    {
		        _anchor.container = target;
		    }
		}
	}
}
