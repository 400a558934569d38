/*
 * Shows a tile focus highlight tinted by ability type. Init caches the required SpriteRenderer,
 * picks one of four inspector colours and hides the object. SetFocused(true) shows the object,
 * steps through AnimationSprites and sends the "Tile_Focus" sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;

using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

[RequireComponent(typeof(SpriteRenderer))]
public class FocusComponent : MonoBehaviour 
{
    public List<Sprite>   AnimationSprites;
	
	public Color32				AttackMeleeColor;
	public Color32				AttackRangedColor;
	public Color32				SpecialColor;
	public Color32				DefenseColor;

	SpriteRenderer				_spriteRenderer;

	public void Init(AbilityType abilityType)
	{
		_spriteRenderer = GetComponent<SpriteRenderer>();

		// Any AbilityType other than these four cases leaves the renderer colour as it was.
		// Faction uses DefenseColor.
		switch (abilityType)
		{
			case AbilityType.AttackMelee:
				_spriteRenderer.color = AttackMeleeColor;
				break;
			case AbilityType.AttackRanged:
				_spriteRenderer.color = AttackRangedColor;
				break;

			case AbilityType.Special:
				_spriteRenderer.color = SpecialColor;
				break;

			case AbilityType.Faction:
				_spriteRenderer.color = DefenseColor;
				break;
		}

		SetFocused(false);
	}

	public void SetFocused(bool isFocused)
	{
		gameObject.SetActive(isFocused);

		if (isFocused)
		{
			new Task(GoToNextFrame());
			SFXEvent tileFocuEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Tile_Focus");
			tileFocuEvent.SendSFXEvent();
		}
	}

	private IEnumerator GoToNextFrame()
	{
		foreach(Sprite sprite in AnimationSprites)
		{
			_spriteRenderer.sprite = sprite;
			// Each sprite stays for 1/60 s, twice the rate of the clearing animation, so 12
			// sprites take 0.2 s.
			yield return new WaitForSeconds(1 / 60.0f);
		}
	}
}
