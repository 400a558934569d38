/*
 * Finds a registered object, or one of its children, and calls Finish on the first frame it is
 * active. The lookup is retried each frame while the object is absent.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionObjectIsActive : SuccessConditionBase
	{
		[SerializeField]
		private string _component;
		/// <summary>
		/// One-based: 0 keeps the registered object itself, and 2 picks the child at index 1.
		/// </summary>
		[SerializeField]
		private int _child;
		private GameObject go;

		private void Start()
		{
			GenerateGo ();
		}

		private void GenerateGo ()
		{
			go = RegisterComponent.GetGameObject (_component);
			if (go != null && _child > 0) {
				go = go.transform.GetChild (_child - 1).gameObject;
			}
		}

		void Update ()
		{
			if (go == null) {
				GenerateGo ();
				if (go == null) {
					return;
				}
			}
			if (go.activeSelf)
			{
				Finish();
			}
		}
	}
}
