/*
 * On start, creates an instance of the full-screen input prefab, activates it and passes it to
 * ReParent together with this object.
 */
using UnityEngine;

public class TutorialFullScreenInputComponent : MonoBehaviour
{
	#region Editor variables

	[SerializeField]
	private UIFullScreenInputComponent _fullScreenInputPrefab;

	#endregion

	#region private variables

	private UIFullScreenInputComponent _fullScreenInputComponent;
	
	#endregion

	private void Start()
	{
		_fullScreenInputComponent = Instantiate(_fullScreenInputPrefab) as UIFullScreenInputComponent;
		_fullScreenInputComponent.gameObject.SetActive(true);

		_fullScreenInputComponent.gameObject.ReParent(gameObject);
	}
}
