/*
 * Makes its object bob up and down and rock around Z endlessly through two eased LeanTween loops.
 */
using UnityEngine;


public class ShipBobComponent : MonoBehaviour
{
	private bool _up = true;
	private bool _left = false;
	private const float _rotateZ = 15f;

	public float yMove = 2.0f;
	public float bobTime = 1.0f;
	public float rotateTime = 2.0f;

	void Start()
	{
		ShipBob ();	
		ShipRotate ();
	}
	
	/// <summary>
	/// Each finished tween restarts this method, which flips the target: with yMove 2, local Y
	/// alternates between 2 and -2.
	/// </summary>
	void ShipBob()
	{
		LeanTween.moveLocalY(gameObject, _up?yMove:-yMove, bobTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(ShipBob);
		_up =! _up;
	}

	void ShipRotate()
	{
		LeanTween.rotateZ(gameObject, _left?_rotateZ:-_rotateZ, rotateTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(ShipRotate);
		_left =! _left;
	}
}
