using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour 
{
	public Camera _mainCamera = null;			//Assign the main camera in the editor, or set in on code
	public bool _isInit = false;				//Init the billboard
	public bool _autoInit = false;				//Init automaticlly the billboard

	/// <summary>
	/// Without _autoInit, _mainCamera and _isInit must be set from outside before Update rotates
	/// anything.
	/// </summary>
	void Awake()
	{
		//If Auto Init, get the Main Camera in the scene and Init the billboard
		if(_autoInit)
		{
			_mainCamera = Camera.main;
			_isInit = true;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		//If the billboard is init, apply the rotation to the particles to make them face the camera
		if(_isInit)
		{
			// Matches the camera's orientation rather than pointing at its position, so every
			// billboard stays parallel to the view plane.
			transform.LookAt(transform.position + _mainCamera.transform.rotation * Vector3.forward,
			                 _mainCamera.transform.rotation * Vector3.up);
		}
	}
}
