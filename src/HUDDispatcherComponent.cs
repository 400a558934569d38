/*
 * Forwards end-game and move button clicks to the matching static EHUDEvents methods, for wiring
 * to UI buttons.
 */
using UnityEngine;

using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
	
public class HUDDispatcherComponent : MonoBehaviour 
{
	public void EndGameClicked()
	{
		EHUDEvents.EndGameClicked();
	}

	public void MoveButtonClicked()
	{
		EHUDEvents.MoveButtonClicked();
	}
}
