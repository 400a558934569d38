/*
 * Forwards MoveToTarget and MoveToInitialPosition to assignable handlers, which do nothing until
 * replaced.
 */
using UnityEngine;
using System;

public class XenolithAnimatorComponent : MonoBehaviour
{
	public Action MoveToTargetHandler = () => { };
	public Action MoveToInitialPositionHandler = () => { };

	public void MoveToTarget()
	{
		MoveToTargetHandler();
	}

	public void MoveToInitialPosition()
	{
		MoveToInitialPositionHandler();
	}
}
