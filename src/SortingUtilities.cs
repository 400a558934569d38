using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

/// <summary>
/// Sort functions for the NGUI grids (UIGrid.onCustomSort).
/// </summary>
public static class SortingUtilities
{
    /// <summary>
    /// Orders weapon type filter buttons as the data service lists the weapon types, whatever
    /// order the pool handed the buttons out in. Buttons without a weapon type go last.
    /// </summary>
    public static int SortGearFilters(Transform a, Transform b)
    {
        return GetWeaponTypeOrder(a).CompareTo(GetWeaponTypeOrder(b));
    }

    static int GetWeaponTypeOrder(Transform filter)
    {
        UIWeaponTypeFilterComponent component = filter.GetComponent<UIWeaponTypeFilterComponent>();
        if (component == null || component.WeaponType == null)
            return int.MaxValue;

        List<WeaponType> weaponTypes = ServiceLocator.Get<IDataService>().WeaponTypes.ToList();
        int index = weaponTypes.FindIndex(wt => wt.Id == component.WeaponType.Id);
        return index < 0 ? int.MaxValue : index;
    }
}
