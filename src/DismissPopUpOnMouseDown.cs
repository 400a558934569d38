/*
 * Polls each frame for a primary mouse button press, broadcasts a popup-dismissed message once,
 * then disables itself so Update stops running.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Events;

public class DismissPopUpOnMouseDown : MonoBehaviour {
	#region unity event handler
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Messenger.Default.Send(new OnPopupDismissedEvent());
			enabled = false;
		}
	}
	#endregion
}
