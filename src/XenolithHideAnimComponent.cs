/*
 * Once the animation stops playing, hides the parent object and invokes the completion handler.
 */
using UnityEngine;
using System;

public class XenolithHideAnimComponent : MonoBehaviour
{
	public Animation anim;

	public Action CompletedAnimHandler = () => { };

	void Update()
	{
		if(!anim.isPlaying)
		{
			gameObject.transform.parent.gameObject.SetActive(false);
			CompletedAnimHandler();
		}
	}
}
