/*
 * Blocks input under chosen registered roots while a tutorial step is active. On enable it walks
 * every enabled BoxCollider under each root named in _rootComponents, disabling it and greying its
 * UIButton unless the collider matches an exception; excepted buttons instead get a click handler
 * that ends the tutorial step. On disable it reenables the recorded colliders, resets their
 * buttons to normal and removes the added handlers, skipping destroyed objects. Roots that are not
 * registered are skipped.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class ScreenLockdown : MonoBehaviour
	{
		/// <summary>
		/// Colliders this component disabled; only these are reenabled, so colliders that were
		/// already off stay off.
		/// </summary>
		List<BoxCollider> _restoreList;
		[SerializeField]
		string[] _rootComponents;
		[SerializeField]
		string[] _exceptionGameObjectNames;
		[SerializeField]
		bool _successConditionOnClick;

		List<UIButton> _restoreButtonOnClick;
        EventDelegate _endTutorialStep;

		void OnEnable()
		{
			_restoreList = new List<BoxCollider>();
			_restoreButtonOnClick = new List<UIButton>();
            _endTutorialStep = new EventDelegate(() => 
                {
			        gameObject.GetComponent<EndTutorialStepCallback>().End();
                });
			foreach(var rootComponentName in _rootComponents)
			{
				var rootComponent = RegisterComponent.GetGameObject(rootComponentName);
				if(rootComponent == null)
				{
					continue;
				}
				var boxColliders = rootComponent.transform.GetComponentsInChildren<BoxCollider>(true);
				foreach(var boxCollider in boxColliders)
				{
					if(boxCollider.enabled)
					{
						var doLockDown = true;
						foreach(var exceptionGameObjectName in _exceptionGameObjectNames)
						{
							// An exception with a slash matches any collider whose full hierarchy
							// path contains it, e.g. "Panel/Close" matches
							// "UIRoot/Panel/CloseButton"; without a slash the object name must
							// match exactly.
							if(exceptionGameObjectName.Contains("/")) // Path
							{
								if(GetGameObjectPath(boxCollider.transform).Contains(exceptionGameObjectName))
								{
									doLockDown = false;
									break;
								}
							}
							else // Single
							{
								if(boxCollider.gameObject.name == exceptionGameObjectName)
								{
									doLockDown = false;
									break;
								}
							}
						}
						if(doLockDown)
						{
							_restoreList.Add(boxCollider);
							boxCollider.enabled = false;
							var button = boxCollider.gameObject.GetComponent<UIButton>();
							if(button != null)
							{
								button.SetState(UIButtonColor.State.Disabled, true);
							}
						}
						else
						{
							var button = boxCollider.gameObject.GetComponent<UIButton>();
							if(button != null)
							{
								button.onClick.Add(_endTutorialStep);
								_restoreButtonOnClick.Add(button);
							}
						}
					}
				}
			}
		}
		void OnDisable()
		{
			foreach(var boxCollider in _restoreList)
			{
                if (boxCollider == null)
                {
                    continue;
                }
                var button = boxCollider.gameObject.GetComponent<UIButton>();
				if(button != null)
				{
					button.SetState(UIButtonColor.State.Normal, false);
				}
				boxCollider.enabled = true;
			}
			_restoreList.Clear();

			foreach(var button in _restoreButtonOnClick)
			{
                if (button == null)
                {
                    continue;
                }
				button.onClick.Remove(_endTutorialStep);
			}
			_restoreButtonOnClick.Clear();
		}

		/// <summary>
		/// Builds a slash-joined path from the scene root down, e.g. "UIRoot/Panel/Button".
		/// </summary>
		static string GetGameObjectPath(Transform transform)
		{
			string ret = transform.name;
			while (transform.parent != null)
			{
				transform = transform.parent;
				ret = transform.name + "/" + ret;
			}
			return ret;
		}
	}
}
