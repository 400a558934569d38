/*
 * When enabled, looks up the screen registered under "ItemFinderScreen" and tells it to center on
 * the forge.
 */
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class ItemFinderCenterOnForge : MonoBehaviour
	{
	    private void OnEnable()
	    {
	        var itemFinderScreen = RegisterComponent.GetComponent<UIItemFinderScreenComponent>("ItemFinderScreen");
	        itemFinderScreen.CenterOnForge();
	    }
	}
}
