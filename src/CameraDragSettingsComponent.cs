/*
 * On Awake, passes its serialized settings to the main camera's CameraDrag, if both exist, which
 * resets that view.
 */
using UnityEngine;

public class CameraDragSettingsComponent : MonoBehaviour
{
	[SerializeField]
	private CameraDrag.CameraDragSettings _settings;

	private void Awake()
	{
		if (Camera.main != null)
		{
			CameraDrag component = Camera.main.GetComponent<CameraDrag>();
			if (component != null)
			{
				component.Settings = _settings;
			}
		}
	}
}
