/*
 * On enable, sets the referenced object's active state to _active.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class SetGameObjectActive : MonoBehaviour
	{
		[SerializeField]
		GameObject _gameObject;
		[SerializeField]
		bool _active;

		void OnEnable()
		{
			_gameObject.SetActive(_active);
		}
	}
}
