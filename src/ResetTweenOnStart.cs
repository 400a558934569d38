/*
 * Each time the object is enabled, every UITweener under each child is rewound and played forward
 * from the start.
 */
using UnityEngine;

public class ResetTweenOnStart : MonoBehaviour 
{
	void OnEnable()
	{
		foreach (Transform child in transform) {
			UITweener[] tweens = child.gameObject.GetComponentsInChildren<UITweener>();
			if (tweens != null) {
				foreach (UITweener tween in tweens) {
					tween.ResetToBeginning();
					tween.PlayForward();
				}				
			}
		}
	}
}
