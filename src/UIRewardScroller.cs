/*
 * Pages through the views of one reward, a fixed number of slots at a time, by sliding between two
 * anchor groups. Initialize spawns the views, parks them hidden under the scroller and fills group
 * A. Each show-more click switches to the other group, fills its slots with the next views and
 * tweens it in from the right while the previous group slides out to the left. _currentRewardIndex
 * carries over between pages and wraps to zero after the last view.
 */
using System.Collections.Generic;
using UnityEngine;

using Lorrorio.SabersEdge.Data;

public class UIRewardScroller : MonoBehaviour
{
	[SerializeField]
	private UIRewardComponent _rewardPrefab;

	[SerializeField]
	[Header("Rewards positions")]
	private GameObject _anchorAGO;

	[SerializeField]
	private List<Transform> _anchorsA;

	[Space(10)]
	[SerializeField]
	private GameObject _anchorBGO;

	[SerializeField]
	private List<Transform> _anchorsB;

	[Space(10)]
	[SerializeField]
	private Transform _positionLeft;

	[SerializeField]
	private Transform _positionCenter;

	[SerializeField]
	private Transform _positionRight;

	[Space(10)]
	[SerializeField]
	private GameObject _showMoreButtonGO;

	[Header("Anim settings")]
	[SerializeField]
	private float _animTime = 1.0f;

	[SerializeField]
	private LeanTweenType _animTweenType = LeanTweenType.easeInOutQuad;

	private List<UIRewardComponent> _rewardComponents = new List<UIRewardComponent>();


	private UIGrid _gridA;
	private UIGrid _gridB;

	private bool _currentAnchorIsA = true;

	private int _currentRewardIndex = 0;

	public void Initialize(Reward reward, bool characterCollected = false)
	{
		// Returns views from an earlier call and cancels running slides, so an old tween cannot
		// move the anchors after they are reset below.
		OnDespawned();
		LeanTween.cancel(_anchorAGO);
		LeanTween.cancel(_anchorBGO);

		_gridA = _anchorAGO.GetComponent<UIGrid>();
		_gridB = _anchorBGO.GetComponent<UIGrid>();

		_currentAnchorIsA = true;
		_currentRewardIndex = 0;

		_anchorAGO.transform.position = _positionCenter.position;
		_anchorBGO.transform.position = _positionRight.position;

		if (reward == null)
		{
			_showMoreButtonGO.SetActive(false);
			return;
		}

		foreach (UIRewardComponent uiReward in RewardSpawner.SpawnRewardViews(reward, _rewardPrefab.transform, RewardSpawner.Filter.All, null, characterCollected))
		{
			uiReward.gameObject.SetActive(false);
			uiReward.transform.ReParent(transform);
			_rewardComponents.Add(uiReward);
		}

		// The button shows only when the views outnumber group A's slots, e.g. 5 views for 3
		// slots.
		_showMoreButtonGO.SetActive(_rewardComponents.Count > _anchorsA.Count);

		Populate();
	}

	private void OnDestroy()
	{
		OnDespawned();
	}

	/// <summary>
	/// Hands every spawned view back to the spawner and empties the list; this runs on
	/// re-initialise and on destroy.
	/// </summary>
	public void OnDespawned()
	{
		RewardSpawner.DespawnRewardViews(_rewardComponents);

		_rewardComponents.Clear();
	}

	private void Populate()
	{
		List<Transform> anchors = _currentAnchorIsA ? _anchorsA : _anchorsB;
		UIGrid grid = _currentAnchorIsA ? _gridA : _gridB;

		int rewardCount = _rewardComponents.Count;

		// Only the current group's slots are emptied, so the other group keeps its views visible
		// while it slides away.
		for (int i = 0; i < anchors.Count; ++i)
		{
			UIRewardComponent[] rewardComponents = anchors[i].transform.GetComponentsInChildren<UIRewardComponent>();
			for (int j = 0; j < rewardComponents.Length; ++j)
			{
				rewardComponents[j].gameObject.SetActive(false);
			}

			anchors[i].gameObject.SetActive(false);
		}

		if (rewardCount == 0)
		{
			return;
		}

		// Worked case with 5 views and 3 slots: page A takes views 0 to 2. Page B takes views 3
		// and 4, the index then wraps and the third slot stays hidden. The next page A starts
		// again at view 0.
		for (int i = 0; i < anchors.Count; ++i)
		{
			anchors[i].gameObject.SetActive(true);

			_rewardComponents[_currentRewardIndex].transform.ReParent(anchors[i]);
			_rewardComponents[_currentRewardIndex].gameObject.SetActive(true);
			
			_currentRewardIndex++;

			if (_currentRewardIndex >= rewardCount)
			{
				_currentRewardIndex = 0;
				break;
			}
		}

		if (grid != null)
		{
			grid.Reposition();

			// Toggle the grid so that it refreshes
			grid.gameObject.SetActive(false);
			grid.gameObject.SetActive(true);
		}

	}

	public void OnShowMoreClicked()
	{		
		_currentAnchorIsA = !_currentAnchorIsA;

		Populate();
			
		GameObject anchorCenter;
		GameObject anchorRight;

		if (_currentAnchorIsA)
		{
			anchorCenter = _anchorAGO;
			anchorRight = _anchorBGO;
		}
		else
		{
			anchorCenter = _anchorBGO;
			anchorRight = _anchorAGO;
		}

		// The incoming group jumps to the right marker before tweening to the centre. The button
		// returns only when that tween completes, so it cannot start a second slide midway.
		anchorCenter.transform.position = _positionRight.position;
		LeanTween.moveLocal(anchorCenter, _positionCenter.localPosition, _animTime).setEase(_animTweenType).setOnComplete(OnAnimCompleted);

		LeanTween.moveLocal(anchorRight, _positionLeft.localPosition, _animTime).setEase(_animTweenType);

		_showMoreButtonGO.SetActive(false);
	}

	private void OnAnimCompleted()
	{
		_showMoreButtonGO.SetActive(true);
	}
}
