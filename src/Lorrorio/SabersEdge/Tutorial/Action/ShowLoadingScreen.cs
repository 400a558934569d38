/*
 * On enable, asks the loading screen manager singleton to show its screen.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class ShowLoadingScreen : MonoBehaviour
	{
		void OnEnable()
		{
			LoadingScreenManager.Instance.ShowLoadingScreen();
		}
	}
}
