/*
 * Finishes a tutorial step when the first touch, mapped to world space through the camera tagged
 * UI_Camera, lands inside this object's 2D collider.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionTapZone : SuccessConditionBase
	{
		Camera cam;
		
		private void OnEnable()
		{
			cam = GameObject.FindGameObjectWithTag("UI_Camera").camera;
		}
		
		private void Update()
		{
			if (Input.touchCount <= 0)
				return;
			
			Vector3 touchWorldPos = cam.ScreenToWorldPoint(Input.GetTouch(0).position);
			if (collider2D.OverlapPoint(touchWorldPos))
				Finish();
		}
	}
}
