/*
 * Sorts the child cameras of this rig once, at startup. Children whose names contain "CameraTeam"
 * are cloned and mirrored onto the opposite side, and the children named after the focus and
 * standard camera types are stored for later use. Callers can then move the whole rig by an offset
 * from its starting local position, reset it, move the focus camera, or look up a child camera by
 * name.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraCutControllerComponent : MonoBehaviour
{
    #region Accessors

    public Transform FocusCamera
    {
        get
        {
            return _focus;
        }
    }

	public Transform StandardCamera
	{
		get
		{
			return _standard;
		}
	}

    #endregion

	private Vector3 _initialLocalPosition;
	private Transform _standard;
	private Transform _focus;
	private Vector3 _initialStandardPosition;
    // Cameras that will be duplicated and place on the other side
    private void Start()
    {
		_initialLocalPosition = transform.localPosition;
		List<Transform> camerasToClone = new List<Transform> ();
		foreach (Transform t in transform) {
			if (t.name.Contains ("CameraTeam")) {
				camerasToClone.Add (t);
			} else if (t.name == ECameraType.Focus.Name) {
				_focus = t;
			} else if (t.name == ECameraType.Standard.Name) {
				_standard = t;
				_initialStandardPosition = _standard.transform.position;
			}
		}
		
		// Cloning runs in a second pass, so the first loop never meets the new children. Each copy
		// mirrors X position and Y rotation, so a local position of (3, 1, -5) becomes (-3, 1,
		// -5). Every '1' in the name becomes '2'.
		foreach (Transform t in camerasToClone) {
			string originalName = t.name;
			Transform instantiated = (Transform)Instantiate(t);
			instantiated.name = originalName.Replace('1', '2');
			instantiated.parent = transform;
			instantiated.localPosition = new Vector3 (-t.localPosition.x, t.localPosition.y, t.localPosition.z);
			instantiated.localEulerAngles = new Vector3 (t.localEulerAngles.x, -t.localEulerAngles.y, t.localEulerAngles.z);
		}
    }

    public void RepositionFocusCameraTransform( Vector3 localPosition, Vector3 localRotation )
    {
        _focus.localPosition = localPosition;
        _focus.localEulerAngles = localRotation;
    }

	public void ResetOffset()
	{
		transform.localPosition = _initialLocalPosition;
	}

	public void ApplyOffset(Vector3 offset)
	{
		// The offset is always taken from the stored initial position, so repeated calls do not
		// add up; an offset of (1, 0, 0) puts the rig one unit left of where it started.
		Vector3 newPosition = _initialLocalPosition - offset;
		transform.localPosition = newPosition;
	}

	public Transform GetTransformForCameraType(string cutName)
	{
		foreach (Transform t in transform) {
			if (cutName == t.name) {
				return t;
			}
		}
		// This is returned when no direct child has the requested name; it is null if Start found
		// no standard child.
		return _standard;//default to standard
	}

	public Vector3 GetInitialStandardPosition()
	{
		return _initialStandardPosition;
	}
}
