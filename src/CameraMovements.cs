/*
 * Coroutine that keeps a camera at its starting offset from a character and eases toward that spot
 * each frame for as long as the camera stays parented to the focus transform. If the character has
 * a "Rig_Character" child with the pelvis bone path, the camera's pitch also follows that bone's
 * change in height.
 */
using UnityEngine;
using System.Collections;

public class CameraMovements
{
    public static IEnumerator SmoothFollow (Transform character, Transform camera, Transform focus)
    {
		float damping = 3;

		Vector3 relativePosition = camera.position - character.position;
		Vector3 initialAngles = camera.localEulerAngles;
		
		Transform movingTransform = null;
		foreach (Transform t in character) {
			if (t.name.Contains ("Rig_Character")) {
				movingTransform = t.Find("Bip001/Bip001 Pelvis/Bone_aPelvis");
			}
		}
		float initialHeight = 0;
		if (movingTransform != null) {
			initialHeight = movingTransform.position.y;
		}
		
		// The loop ends, and the coroutine with it, as soon as the camera is given another parent.
		while (camera.parent == focus) {
			camera.position = Vector3.Lerp (camera.position, character.position + relativePosition, Time.deltaTime * damping);

			if (movingTransform != null) {
				float deltaHeight = movingTransform.position.y - initialHeight;
				float distance = Vector3.Distance (movingTransform.position, camera.position);
				// Example: the bone rises 1 unit at a distance of 10, atan(0.1) is about 5.7
				// degrees, and the negated value tilts the pitch up by that much from its starting
				// angle.
				float deltaAngle = -Mathf.Atan (deltaHeight / distance) * Mathf.Rad2Deg;
				float eulerX = Mathf.LerpAngle (camera.localEulerAngles.x, initialAngles.x + deltaAngle, Time.deltaTime * damping);
				camera.localEulerAngles = new Vector3 (eulerX, camera.localEulerAngles.y, camera.localEulerAngles.z);
			}
			
			yield return null;
		}
    }
}
