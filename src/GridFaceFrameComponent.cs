/*
 * Holds one grid face inside a frame and links the frame to its left, right and opposite neighbour
 * frames, which other code assigns through the setters. SetFace places either the face itself or a
 * separate visual copy under this frame.
 */
using UnityEngine;

public class GridFaceFrameComponent : MonoBehaviour
{
	#region Inspector Attributes
	
	public Animator CubePanelAnimator;
	public GameObject ExplosionFX;
	#endregion

	#region Private Members

	private GridFaceComponent _gridFace; 
	private GridFaceFrameComponent _leftFaceFrame;
	private GridFaceFrameComponent _rightFaceFrame;
	// End Private Members
	#endregion

	#region Public Properties

	public GridFaceComponent Face
	{
		get{
			return _gridFace;
		}
	}

	public GridFaceFrameComponent LeftFaceFrame
	{
		get{
			return _leftFaceFrame;
		}
		set{
			_leftFaceFrame = value;
		}
	}

	public GridFaceFrameComponent RightFaceFrame
	{
		get{
			return _rightFaceFrame;
		}
		set{
			_rightFaceFrame = value;
		}
	}

	private GridFaceFrameComponent _oppositeFaceFrame;
	public GridFaceFrameComponent OppositeFaceFrame
	{
		get{
			return _oppositeFaceFrame;
		}
		set{
			_oppositeFaceFrame = value;
		}
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// Passing null clears the stored face and moves nothing. With a visual copy, only the copy is
	/// reparented and aligned; the face is still stored but stays where it is. Position is set in
	/// world space after reparenting, and the local rotation is zeroed so the object takes the
	/// frame's orientation.
	/// </summary>
	public void SetFace( GridFaceComponent face, GameObject visualCopy = null )
	{
		_gridFace = face;
		if(_gridFace==null)
		{
			return;
		}
		
		if (visualCopy == null) {
			_gridFace.transform.parent = transform;
			_gridFace.transform.position = transform.position;
			_gridFace.transform.localEulerAngles = Vector3.zero;
		}
		else{
			visualCopy.transform.parent = transform;
			visualCopy.transform.position = transform.position;
			visualCopy.transform.localEulerAngles = Vector3.zero;
		}
	}
	// End Public Methods
	#endregion
}
