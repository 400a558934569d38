/*
 * Shows only the rating object whose index equals the rating and hides the rest; out-of-range
 * ratings hide all, and null entries are skipped.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPrefightRatingComponent : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> _ratingLevels;

	public void UpdateRating(int rating)
	{
		for(int i = 0; i < _ratingLevels.Count; i++)
		{
			bool enabled = i == rating;
			if(_ratingLevels[i] != null)
			{
				_ratingLevels[i].SetActive(enabled);
			}
		}
	}
}
