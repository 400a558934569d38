/*
 * Toggles the prefight ground root object and fires the animator's Start trigger to animate the
 * fight start.
 */
using UnityEngine;

public class UIPrefightGroundComponent : MonoBehaviour
{
    [SerializeField]
    private GameObject _root;
    [SerializeField]
    private Animator _prefightAnimator;

	public void Show()
	{
		_root.SetActive(true);
	}
	
	public void Hide()
	{
		_root.SetActive(false);
	}

	public void AnimateFightStart()
	{
		_prefightAnimator.SetTrigger("Start");
	}
}
