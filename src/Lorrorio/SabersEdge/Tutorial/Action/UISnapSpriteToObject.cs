/*
 * Each frame, keeps this object over a target object. It projects the target's world position to
 * screen space through a registered camera, adds a fixed screen offset, and maps the result back
 * through the UI camera.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class UISnapSpriteToObject : MonoBehaviour
	{
		[SerializeField]
		string _object;
		[SerializeField]
		bool _isComponent;
		[SerializeField]
		string _cameraComponent;
		[SerializeField]
		Vector3 _delta;
	
		GameObject _gameObject;
		Camera _camera;
		Camera _uiCam;
	
		void Start()
		{
			if (_isComponent)
				_gameObject = RegisterComponent.GetGameObject(_object);
			else
				_gameObject = GameObject.Find(_object);
		
			_camera = RegisterComponent.GetComponent<Camera>(_cameraComponent);
			_uiCam = FindObjectOfType<UICamera>().camera;
		}
	
		void Update ()
		{
			if (_camera == null)
				return;
		
			Vector3 newPos = _camera.WorldToScreenPoint(_gameObject.transform.position);
			newPos += _delta;
			// Depth 0 is passed to the UI camera, so only the screen x and y set the position.
			newPos.z = 0;
			transform.position = _uiCam.ScreenToWorldPoint(newPos);
		}
	}
}
