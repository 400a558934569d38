/*
 * Fades an arrow texture's alpha with LeanTween and toggles a flare: FadeOut hides the flare and
 * fades to zero, FadeIn fades back to the starting alpha and then reshows the flare.
 */
using UnityEngine;

public class GatchaSlidingArrowComponent : MonoBehaviour
{
	#region Members

	[SerializeField] private UITexture _arrowTexture;
	[SerializeField] private UITexture _flareTexture;
	private float _initialArrowAlpha;
	private LeanTweenType _tweenType = LeanTweenType.linear;

	#endregion

	private void Awake()
	{
		// Captures the alpha set on the texture as the level that Reset and FadeIn restore, so
		// Awake must run before either.
		_initialArrowAlpha = _arrowTexture.alpha;
	}

	public void Reset()
	{
		LeanTween.cancel(gameObject);
		_arrowTexture.alpha = _initialArrowAlpha;
		_flareTexture.gameObject.SetActive(true);
	}

	public void Hide()
	{
		_arrowTexture.alpha = 0.0f;
		_flareTexture.gameObject.SetActive(false);
	}

	public void FadeOut(float time)
	{
		_flareTexture.gameObject.SetActive(false);

		// Cancelling first keeps an older fade from writing alpha alongside the new one.
		LeanTween.cancel(gameObject);
		LeanTween.value(gameObject, UpdateArrowAlpha, _arrowTexture.alpha, 0.0f, time).setEase(_tweenType);
	}

	public void FadeIn(float time, float delay = 0.0f)
	{
		LeanTween.cancel(gameObject);
		LeanTween.value(gameObject, UpdateArrowAlpha, _arrowTexture.alpha, _initialArrowAlpha, time)
			.setEase(_tweenType)
			.setOnComplete(OnFadedIn)
			.setDelay(delay);
	}

	public void UpdateArrowAlpha(float v)
	{
		_arrowTexture.alpha = v;
	}

	/// <summary>
	/// Runs when FadeIn's tween completes: rewinds the legacy Animation on this object and shows
	/// the flare again.
	/// </summary>
	public void OnFadedIn()
	{
		animation.Rewind();
		_flareTexture.gameObject.SetActive(true);
	}
}
