/*
 * Plays a one-shot tile shatter effect. Init caches the required SpriteRenderer, tints it with the
 * tile colour and hides the object. SetClearing(true) shows the object, sends the "Tile_Shatter"
 * sound and steps through AnimationSprites.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;

using Lorrorio.SabersEdge.Events;

[RequireComponent(typeof(SpriteRenderer))]
public class ClearingComponent : MonoBehaviour 
{
	public List<Sprite> AnimationSprites;

	private SpriteRenderer _spriteRenderer;

	public void Init(Color tileColor)
	{
		_spriteRenderer = GetComponent<SpriteRenderer>();

		_spriteRenderer.color = tileColor;
		SetClearing(false);
	}

	public void SetClearing(bool isClearing)
	{
		gameObject.SetActive(isClearing);

		if (isClearing)
		{
			SFXEvent tileShatEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Tile_Shatter");
			tileShatEvent.SendSFXEvent();

			new Task(GoToNextFrame());
		}
	}

	private IEnumerator GoToNextFrame()
	{
		foreach(Sprite sprite in AnimationSprites)
		{
			_spriteRenderer.sprite = sprite;
			// Each sprite stays for 1/30 s, so 15 sprites take half a second, and the last sprite
			// stays shown after the loop ends.
			yield return new WaitForSeconds(1 / 30.0f);
		}
	}
}
