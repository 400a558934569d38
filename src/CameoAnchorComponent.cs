/*
 * Moves a child transform under one of several serialized anchor points, chosen by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameoAnchorComponent : MonoBehaviour
{
	[SerializeField]
	private List<Transform> _anchors;

	public void AddToAnchor(int index, Transform child)
	{
		child.ReParent(_anchors[index]);
	}
}
