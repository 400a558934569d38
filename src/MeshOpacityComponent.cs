/*
 * Sets the alpha of every material on this object's MeshRenderer to 1 each frame while it is
 * visible. Start fetches the stage camera through the registered GameplayManager, and Update does
 * nothing until both references are set.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class MeshOpacityComponent : MonoBehaviour
{
	private MeshRenderer	_meshRenderer;
	private StageCameraComponent _camera;
	
	
	void Start()
	{
		_meshRenderer = GetComponent<MeshRenderer>();
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		_camera = gameplayManager.CameraManager.StageCamera;
	}
	
	void Update()
	{
		if(_meshRenderer != null && _camera != null && gameObject.renderer.isVisible)
		{
			for(int i = 0; i < _meshRenderer.materials.Length; i++)
			{
				Color c = _meshRenderer.materials[i].color;
				c.a = 1f;
				_meshRenderer.materials[i].color = c;
			}
		}
	}
}
