/*
 * Builds and runs the weapon type filter bar. PopulateWeaponFilters clears the active filter and
 * rebuilds pooled filter buttons over two frames, one for each type found in the inventory. Each
 * button's click goes to OnWeaponTypeFiltered, which toggles a single active filter and raises
 * FilterUpdated. ClearPanel and OnDestroy return the buttons to the WorldUI pool, and
 * SetAllFilterEnabled locks or unlocks the scroll view together with the click listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.WorldMap;
using PathologicalGames;
using UnityEngine;

public class UIWeaponTypeFilterListComponent : MonoBehaviour
{
    public event Action FilterUpdated = () => {};

    [SerializeField] private UIGrid _gridToPopulate;
    [SerializeField] private UIScrollView _scrollView;
    [SerializeField] private GameObject _weaponTypeFilterPrefab;

    private List<UIWeaponTypeFilterComponent> _weaponFilters = new List<UIWeaponTypeFilterComponent>();
    private WeaponType _activeFilter;
    public WeaponType ActiveFilter { get { return _activeFilter; } }

    private void Awake()
    {
        // The grid orders filter buttons with SortingUtilities.SortGearFilters, and OnDestroy
        // removes the same comparer.
        _gridToPopulate.onCustomSort += new BetterList<Transform>.CompareFunc(SortingUtilities.SortGearFilters);
    }

    private void OnDestroy()
    {
        foreach(var wf in _weaponFilters)
        {
            wf.WeaponTypeFiltered.RemoveAllListeners();
            PoolManager.Pools[Pools.WorldUI].Despawn(wf.transform);
        }

        _weaponFilters.Clear();
        _gridToPopulate.onCustomSort -= new BetterList<Transform>.CompareFunc(SortingUtilities.SortGearFilters);
    }

    public void ClearPanel()
    {
        if(_weaponFilters != null)
        {
            foreach(var wf in _weaponFilters)
            {
                wf.WeaponTypeFiltered.RemoveListener(OnWeaponTypeFiltered);
                PoolManager.Pools[Pools.WorldUI].Despawn(wf.transform);
            }

            _weaponFilters.Clear();
        }
    }
    
    public void PopulateWeaponFilters(List<string> inventoryTypes)
    {
        _activeFilter = null;
        new Task(DelayPopulateFilters(inventoryTypes));
    }
    
    /// <summary>
    /// The scroll view is reset and hidden before the rebuild. It is shown again only after the
    /// grid is flagged to reposition, and it is reset once more one frame later.
    /// </summary>
    private IEnumerator DelayPopulateFilters(List<string> inventoryTypes)
    {
        ClearPanel();
        _scrollView.ResetPosition();
        _scrollView.gameObject.SetActive(false);
        yield return null; // Wait a frame to let the current activity finish.
        
        var weaponTypes = ServiceLocator.Get<IDataService>().WeaponTypes;
        foreach (var wt in weaponTypes)
        {
            // inventoryTypes holds weapon type Ids, and data service types whose Id is absent get
            // no button.
            var available = inventoryTypes.Contains(wt.Id);
            if(!available)
                continue;
            
            SpawnFilter(wt);
        }
        
        _gridToPopulate.repositionNow = true;
        _scrollView.gameObject.SetActive(true);
        yield return null; // Wait a frame to let the current activity finish.
        _scrollView.ResetPosition();
    }
    
    private void SpawnFilter(WeaponType weaponType)
    {
        //ALREADY SPAWNED
        if(_weaponFilters.FirstOrDefault( obj => obj.MatchingType(weaponType)) != null)
        {
            // Duplicates are detected with MatchingType. The first wearable type spawns a button
            // and every later wearable is skipped, leaving one shared wearable filter.
            return;
        }

        var listItem = PoolManager.Pools[Pools.WorldUI].Spawn(_weaponTypeFilterPrefab.transform);
        listItem.ReParent(_gridToPopulate.transform);
        var weaponTypeFilter = listItem.GetComponent<UIWeaponTypeFilterComponent>();
        _weaponFilters.Add(weaponTypeFilter);

        weaponTypeFilter.WeaponTypeFiltered.AddListener(OnWeaponTypeFiltered);
        weaponTypeFilter.Init(weaponType);
    }
    
    private void OnWeaponTypeFiltered(WeaponType weaponType)
    {
        // Clicking the active filter again, or receiving null, clears the selection. With A
        // active, clicking A turns every button off and sets the active filter to null, while
        // clicking B lights only the buttons matching B and makes B active. FilterUpdated fires in
        // both cases.
        var deselect = _activeFilter == weaponType || weaponType == null;
        foreach(var wtf in _weaponFilters)
        {
            var match = wtf.MatchingType(weaponType);
            
            if(deselect)
            {
                wtf.ToggleSelection(false);
            }
            else
            {
                wtf.ToggleSelection(match);
            }
        }

        _activeFilter = deselect? null : weaponType;
        FilterUpdated();
    }

    public void SetAllFilterEnabled(bool enabled)
    {
        // Disabling removes the click listener from every button, so clicks do nothing until it is
        // enabled again.
        _scrollView.enabled = enabled;
        foreach(var filter in _weaponFilters)
        {
            if(enabled)
            {
                filter.WeaponTypeFiltered.AddListener(OnWeaponTypeFiltered);
            }
            else
            {
                filter.WeaponTypeFiltered.RemoveListener(OnWeaponTypeFiltered);
            }
        }
    }
}
