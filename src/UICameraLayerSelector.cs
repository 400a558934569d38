using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Helper class to assign masks on specific camera
/// </summary>
[RequireComponent(typeof(Camera))]
public class UICameraLayerSelector : MonoBehaviour
{
	public enum MaskType
	{
		Default = 0,
		UnlockScreen = 1,
		Chest = 2,
	}

	[System.Serializable]
	public struct MaskInfo
	{
		public MaskType	Type;
		public LayerMask Mask;
	}

    [SerializeField]
    private List<MaskInfo> _masks;

	private Camera	_camera;

	/// <summary>
	/// MonoBehaviour.Awake
	/// </summary>
	private void Awake()
	{
        _camera = GetComponent<Camera>();

        // if there is no set default mask, create one
        if (!_masks.Any(m => m.Type == MaskType.Default))
        {
            // Added without a Type, so it defaults to MaskType.Default and keeps the culling mask
            // the camera had at startup.
            _masks.Add(new MaskInfo() { Mask = _camera.cullingMask });
        }
	}

	/// <summary>
	/// Set camera layer mask to matching type
	/// </summary>
    public void SetLayerMask(MaskType type)
    {
        // A type with no entry yields a default MaskInfo whose Mask is 0, so the camera draws no
        // layers; with duplicate types the first entry wins.
        _camera.cullingMask = _masks.FirstOrDefault(m => m.Type == type).Mask;
    }
}
