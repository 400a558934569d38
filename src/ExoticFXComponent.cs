/*
 * Init tints every child SpriteRenderer with the tile colour and halves the scale. UpdateHeight
 * hides the object for any height below 0.
 */
using UnityEngine;

public class ExoticFXComponent : MonoBehaviour 
{
	private SpriteRenderer[]	_spriteRenderers;

	public void Init(Color tileColor)
	{
		_spriteRenderers = GetComponentsInChildren<SpriteRenderer>();

		foreach (SpriteRenderer spriteRend in _spriteRenderers)
		{
			spriteRend.color = tileColor;
		}

		transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
	}

	public void UpdateHeight(int height)
	{
		gameObject.SetActive(height > -1);
	}
}
