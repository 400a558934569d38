/*
 * On enable, passes the serialized flag to the back button handler singleton, turning it on or
 * off.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableBackButtonHandler : MonoBehaviour 
	{
		[SerializeField]
		private bool _enable = false;

		private void OnEnable()
		{
			SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(_enable);
		}
	}
}
