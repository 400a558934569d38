/*
 * Sends a ChestEvent of type TooltipDisplayed through the default MVVM Light Messenger.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class GatchaChestUIEventComponent : MonoBehaviour
{
	public void OnChestAnimOpened()
	{
		Messenger.Default.Send(new ChestEvent(ChestEventType.TooltipDisplayed));
	}
}
