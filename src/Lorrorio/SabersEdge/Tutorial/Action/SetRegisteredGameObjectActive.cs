/*
 * On enable, looks up the object registered under _id and sets its active state to _active.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class SetRegisteredGameObjectActive : MonoBehaviour
	{
		[SerializeField]
		private string _id;
		[SerializeField]
		private bool _active;

		private void OnEnable()
		{
			var registeredGo = RegisterComponent.GetGameObject(_id);
            registeredGo.SetActive(_active);
		}
	}
}
