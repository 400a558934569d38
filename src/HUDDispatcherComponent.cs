using UnityEngine;

using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.ReservePlacement;
	
public class HUDDispatcherComponent : MonoBehaviour 
{
	public void EndGameClicked()
	{
		EHUDEvents.EndGameClicked();
	}
}
