/*
 * Broadcasts a ChestEvent of type Opened on the default MVVM Light Messenger.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class GatchaChestEventComponent : MonoBehaviour
{
	public void OnChestAnimOpened()
	{
		Messenger.Default.Send(new ChestEvent(ChestEventType.Opened));
	}
}
