/*
 * Picks the anchor layout that matches a cameo count.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameoAnchors : MonoBehaviour
{
	[SerializeField]
	private List<CameoAnchorComponent> _anchorRoots;
	
	public CameoAnchorComponent GetAnchorRoot(int cameoCount)
	{
		// A count of 1 maps to index 0. A count of 0, or one above the list size, throws from the
		// List indexer.
		return _anchorRoots[cameoCount - 1];
	}
}
