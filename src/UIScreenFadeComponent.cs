/*
 * Fades a colored full-screen texture by tweening its alpha linearly: FadeOut raises it from 0 to
 * 1, FadeIn lowers it to 0, and each first cancels any tween running on this object.
 */
using UnityEngine;

public class UIScreenFadeComponent : MonoBehaviour 
{
	[SerializeField]
	UITexture _texture;

    [SerializeField]
	Color _color;

	void Awake()
	{
		_texture.color = _color;
	}

	public void FadeOut(float time, float delay = 0)
	{
		LeanTween.cancel(gameObject);
		LeanTween.value(gameObject, UpdateAlpha, 0, 1, time).setEase(LeanTweenType.linear).setDelay(delay);
	}

	public void FadeIn(float time, float delay = 0)
	{
		LeanTween.cancel(gameObject);
		LeanTween.value(gameObject, UpdateAlpha, 1, 0, time).setEase(LeanTweenType.linear).setDelay(delay);
	}

	void UpdateAlpha(float v)
	{
		_texture.alpha = v;
	}
}
