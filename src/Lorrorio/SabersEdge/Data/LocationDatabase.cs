/*
 * Keeps all locations plus a multiplayer subset built once at construction, and filters the full
 * list by region.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
  using UnityEngine;
  public class LocationDatabase
  {
    List<Location> _locations;
    List<Location> _multiplayerLocations;

    public LocationDatabase(IEnumerable<Location> locations)
    {
      this._locations = locations.ToList();
      // A location is multiplayer when its lowercased name contains "_pvp_", so "Arena_PvP_01"
      // qualifies.
      _multiplayerLocations = locations.Where(l => l.Name.ToLower().Contains("_pvp_")).ToList();
    }

    public IEnumerable<Location> Locations { get { return _locations; } }
    public IEnumerable<Location> MultiplayerLocations { get { return _multiplayerLocations; } }

    public IEnumerable<Location> LocationsForRegion(RegionType regionType)
    {
      // Also drops locations flagged ExcludeFromRandomEncounter; the query is lazy and runs on
      // enumeration.
      return _locations.Where(location => location.Region == regionType && !location.ExcludeFromRandomEncounter);
    }
  }
}
