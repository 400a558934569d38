/*
 * Builds a row of rarity filter toggles from pooled prefabs and tracks which single rarity, if
 * any, is active. A null active filter means no filtering and shows every toggle as selected. A
 * toggle click arrives through its RarityFiltered event, flips the active filter and raises
 * FilterUpdated so the owner can filter its list again. SetFilter and ClearFilter do the same from
 * code.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;
using System;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

public class UIRarityFilterListComponent : MonoBehaviour
{
	// Events
	public event Action FilterUpdated = delegate { };

	// Inspector Members
	[SerializeField] UIGrid _gridToPopulate;
	[SerializeField] GameObject _rarityFilterPrefab;

	// Private Members
	private List<UIRarityFilterComponent> _rarityFilters = new List<UIRarityFilterComponent>();
	private RarityLevel? _activeFilter;

	public RarityLevel? ActiveFilter
	{
		get
		{
			return _activeFilter;
		}
	}

	/// <summary>
	/// Despawns each toggle to the WorldUI pool and clears all runtime listeners on it.
	/// </summary>
	private void OnDestroy()
	{
		foreach (var rarityFilter in _rarityFilters)
		{
			rarityFilter.RarityFiltered.RemoveAllListeners();
			PoolManager.Pools[Pools.WorldUI].Despawn(rarityFilter.transform);
		}

		_rarityFilters.Clear();
	}

	public void ClearPanel()
	{
		if (_rarityFilters != null)
		{
			foreach (UIRarityFilterComponent filter in _rarityFilters)
			{
				filter.RarityFiltered.RemoveListener(OnRarityLevelFiltered);
				PoolManager.Pools[Pools.WorldUI].Despawn(filter.transform);
			}
			_rarityFilters.Clear();
		}
	}

	public void PopulateRarityFilters(List<RarityLevel> rarityLevels)
	{
		_activeFilter = null;

		// Spawning runs as a coroutine, but the active filter is reset right away, before the old
		// toggles are cleared.
		new Task(DelayPopulateFilters(rarityLevels), true);
	}

	System.Collections.IEnumerator DelayPopulateFilters(List<RarityLevel> rarityLevels)
	{
		ClearPanel();
		
		yield return null;
		
		foreach (var rarity in rarityLevels)
		{
			SpawnFilter(rarity);
		}
		
		// reposition the grid
		_gridToPopulate.Reposition();
		_gridToPopulate.gameObject.SetActive (false);
		
		yield return null;

		_gridToPopulate.gameObject.SetActive(true);
	}

	private void SpawnFilter(RarityLevel rarityLevel)
	{
		Transform filter = PoolManager.Pools[Pools.WorldUI].Spawn(_rarityFilterPrefab.transform);

		filter.ReParent(_gridToPopulate.transform);

		UIRarityFilterComponent filterComponent = filter.GetComponent<UIRarityFilterComponent>();

		_rarityFilters.Add(filterComponent);
		filterComponent.RarityFiltered.AddListener(OnRarityLevelFiltered);
		filterComponent.Init(rarityLevel);
	}

	public void SetFilter(RarityLevel rarityLevel)
	{
		_activeFilter = rarityLevel;

		UpdateFilter();
	}

	public void ClearFilter()
	{
		_activeFilter = null;
		
		UpdateFilter();
	}

	/// <summary>
	/// Clicking the active rarity clears the filter, and clicking any other rarity makes that one
	/// the only active filter. For example, with A active, clicking A gives null and clicking B
	/// gives B.
	/// </summary>
	private void OnRarityLevelFiltered(RarityLevel rarityLevel)
	{
		if (_activeFilter == rarityLevel)
		{
			_activeFilter = null;
		}
		else
		{
			_activeFilter = rarityLevel;
		}

		UpdateFilter();
	}

	private void UpdateFilter()
	{
		foreach (UIRarityFilterComponent filter in _rarityFilters)
		{
			if (_activeFilter != null)
			{
				filter.ToggleSelection(_activeFilter.Value == filter.RarityLevel);
			}
			else
			{
				filter.ToggleSelection(true);
			}
		}

		FilterUpdated();
	}

	/// <summary>
	/// Enabling reattaches the click listener and shows the current selection. Disabling detaches
	/// it and, with a filter active, marks only the matching toggle enabled through ToggleEnabled.
	/// With no filter, every toggle is selected either way.
	/// </summary>
	public void SetAllFilterEnabled(bool enabled)
	{
		foreach (UIRarityFilterComponent filter in _rarityFilters)
		{
			if( enabled ) {
				filter.RarityFiltered.AddListener(OnRarityLevelFiltered);
			}
			else {
				filter.RarityFiltered.RemoveListener(OnRarityLevelFiltered);
			}

			if (_activeFilter != null)
			{
				if (enabled)
				{
					filter.ToggleSelection(_activeFilter.Value == filter.RarityLevel);
				}
				else
				{
					filter.ToggleEnabled(_activeFilter.Value == filter.RarityLevel);
				}
			}
			else
			{
				filter.ToggleSelection(true);
			}
		}
	}
}
