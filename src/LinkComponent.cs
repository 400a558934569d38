/*
 * Draws a coloured link from a grid tile toward one neighbouring direction. Init caches the
 * required Animator, tints all child sprites by ability type, inactive ones included, and hides
 * the object. LinkTo shows the link and places and rotates it for the given EDirection.
 * UpdateLinkStrength feeds the chain length to the animator's linkLevel, but only while the link
 * is shown.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

[RequireComponent(typeof(Animator))]
public class LinkComponent : MonoBehaviour 
{
	Animator					_animator;
	/// <summary>
	/// Null until LinkTo is called. IsEdgeGroup and UpdateDirection both check for this.
	/// </summary>
	EDirection        			_currentDirection;
	
	public Color32				AttackMeleeColor;
	public Color32				AttackRangedColor;
	public Color32				SpecialColor;
	public Color32				DefenseColor;
	
	private SpriteRenderer		_spriteRenderers;

	public void Init(AbilityType abilityType)
	{
		_animator = gameObject.GetComponent<Animator>();

		SpriteRenderer[] spriteRenderers = gameObject.GetComponentsInChildren<SpriteRenderer>(true);
		foreach(SpriteRenderer spriteRend in spriteRenderers)
		{
			switch (abilityType)
			{
				case AbilityType.AttackMelee:
					spriteRend.color = AttackMeleeColor;
					break;
				case AbilityType.AttackRanged:
					spriteRend.color = AttackRangedColor;
					break;
				
				case AbilityType.Special:
					spriteRend.color = SpecialColor;
					break;

				case AbilityType.Faction:
					spriteRend.color = DefenseColor;
					break;
			}
		}

		gameObject.SetActive(false);
	}
	
	public void LinkTo(EDirection connectedDirection)
	{
		gameObject.SetActive(true);
		_currentDirection = connectedDirection;
		UpdateDirection();
	}
	
	public void UpdateLinkStrength(int chainLength)
	{
		if (gameObject.activeSelf)
		{
			// Each step of chain length adds 0.12, so a chain of 5 gives 0.6.
			_animator.SetFloat("linkLevel", chainLength * 0.12f);
		}
	}
	
	public bool IsEdgeGroup
	{
		get
		{
			// False before any LinkTo; after that, true when the direction's vector has a z of 0.
			return _currentDirection != null && _currentDirection.Vector.z == 0;
		}
	}
	
	#region Private Method
	
	private void UpdateDirection()
	{
		if (_currentDirection != null)
		{
			float x = 0;
			float y = 0;
			float z = 0;
			float eulerAngle = 0;
			
			// Each direction moves the link half a unit toward that side of the tile and sets its
			// z angle. SOUTH keeps 0 degrees and NORTH turns by -180.
			if (_currentDirection == EDirection.NORTH)
			{
				y = +0.5f;
				eulerAngle += -180;
			}
			else if (_currentDirection == EDirection.NORTH_EAST)
			{
				x = +0.5f;
				y = +0.5f;
				eulerAngle += 130;
			}
			else if (_currentDirection == EDirection.EAST)
			{
				x = +0.5f;
				eulerAngle += 90;
			}
			else if (_currentDirection == EDirection.SOUTH_EAST)
			{
				x = +0.5f;
				y = -0.5f;
				eulerAngle += 45;
			}
			else if (_currentDirection == EDirection.SOUTH)
			{
				y = -0.5f;
			}
			else if (_currentDirection == EDirection.SOUTH_WEST)
			{

				x = -0.5f;
				y = -0.5f;
				eulerAngle -= 45;
			}
			else if (_currentDirection == EDirection.WEST)
			{
				x = -0.5f;
				eulerAngle -= 90;
			}
			else if (_currentDirection == EDirection.NORTH_WEST)
			{
				x = -0.5f;
				y = +0.55f;
				eulerAngle -= 130;
			}
			else if (_currentDirection == EDirection.DEPTH_EAST)
			{
				// The depth directions also set a -180 y rotation. DEPTH_EAST uses WEST's offset
				// and angle, and DEPTH_WEST uses EAST's.
				x = -0.5f;
				z = -180f;
				eulerAngle -= 90;
			}
			else if (_currentDirection == EDirection.DEPTH_WEST)
			{
				x = +0.5f;
				z = -180f;
				eulerAngle += 90;
			}
			
			// Only x and y change; the link keeps its local z position.
			gameObject.transform.localPosition = new Vector3(x, y, gameObject.transform.localPosition.z);
			// The local y rotation is set from z, which is nonzero only for DEPTH_EAST and DEPTH_WEST.
			gameObject.transform.localEulerAngles = new Vector3(gameObject.transform.localEulerAngles.x, z, eulerAngle);
		}
		
	}
	
	#endregion Private Method
}
