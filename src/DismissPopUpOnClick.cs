/*
 * On click, plays the tap sound through an SFX event, then broadcasts that the popup was
 * dismissed.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

public class DismissPopUpOnClick : MonoBehaviour 
{
	
	
	#region unity event handler
	void OnClick ()
	{
		var sfxEvt = new SFXEvent(SFXEventType.SFXNormalSound, "Tap");
		sfxEvt.SendSFXEvent();
		
		Messenger.Default.Send(new OnPopupDismissedEvent());
	}
	#endregion
}
