/*
 * On enable, hides the registered object named _component; on disable, shows it again if
 * _restoreAtEnd is still set.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class SetComponentActive : MonoBehaviour
	{
		[SerializeField]
		string _component;
		[SerializeField]
		bool _active;
		[SerializeField]
		bool _restoreAtEnd;

		void OnEnable()
		{
			var enable = RegisterComponent.GetGameObject(_component);
			if(enable.activeSelf)
			{
				enable.SetActive(false);
			}
			else
			{
				// An object that was already hidden is not shown later; this clears the serialized
				// flag on this instance.
				_restoreAtEnd = false;
			}
		}
		void OnDisable()
		{
			if(_restoreAtEnd)
			{
				RegisterComponent.GetGameObject(_component).SetActive(true);
			}
		}
	}
}
