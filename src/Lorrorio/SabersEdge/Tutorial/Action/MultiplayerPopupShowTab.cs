/*
 * On enable, forces the registered multiplayer event view to show the tab at the inspector-set
 * index.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class MultiplayerPopupShowTab : MonoBehaviour
	{
		[SerializeField]
		int _index;

		void OnEnable()
		{
			var multiEventPopup = RegisterComponent.GetComponent<UIMultiplayerEventView>("MultiplayerEventView");
			multiEventPopup.ForceTab(_index);
		}
	}
}
