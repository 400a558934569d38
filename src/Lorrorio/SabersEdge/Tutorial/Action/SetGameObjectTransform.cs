/*
 * On enable, applies the inspector-set local position, Euler rotation in degrees and scale to the
 * registered object named _component.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class SetGameObjectTransform : MonoBehaviour
	{
		[SerializeField] string 	_component;
		[SerializeField] Vector3	pos;
		[SerializeField] Vector3	rot;
		[SerializeField] Vector3	scl;

		void OnEnable()
		{
			var component = RegisterComponent.GetGameObject(_component);
			component.transform.localPosition = pos;
			component.transform.localRotation = Quaternion.Euler(rot);
			component.transform.localScale = scl;
		}

	}
}
