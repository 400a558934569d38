/*
 * Sums horizontal drag since the last press and, on release, broadcasts a popup-dismissed message
 * if that sum went more than 25 units to the left.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class DismissOnSwipeLeftReleased : MonoBehaviour 
{
	#region private variables
	const float kDistanceX = 25.0f;
	float _x;
	#endregion
	
	
	
	#region unity event handler
	void OnPress(bool pressed)
	{
		if (pressed)
		{
			_x = 0f;
		}
		else if (_x < -kDistanceX)
		{
			Messenger.Default.Send(new OnPopupDismissedEvent());
		}
	}
	
	
	void OnDrag(Vector2 delta)
	{
		_x += delta.x;
	}
	#endregion
}
