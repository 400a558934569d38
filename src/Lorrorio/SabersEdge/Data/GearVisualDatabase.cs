/*
 * Holds a fixed list of gear visuals, copied at construction, with linear searches by id or by
 * name. It also finds the weapon type whose level visuals contain a given visual by querying the
 * data service.
 */
using System.Collections.Generic;
using System.Linq;

using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge.Data
{
  public class GearVisualDatabase
  {
    private List<GearVisual> _gearVisuals;

    public GearVisualDatabase(IEnumerable<GearVisual> gearVisuals)
    {
      _gearVisuals = gearVisuals.ToList();
    }

    public IEnumerable<GearVisual> GearVisuals { get { return _gearVisuals; } }

    public GearVisual GetGearVisualById(string id)
    {
      // First match wins; null when nothing matches.
      return _gearVisuals.FirstOrDefault(c => c.Id == id);
    }

    public GearVisual GetGearVisualByName(string name)
    {
      return _gearVisuals.FirstOrDefault(c => c.Name == name);
    }
    public WeaponType GetWeaponTypeForGearVisual(GearVisual gearVisual)
    {
      // Scans every weapon type in order and returns the first whose visual list contains this
      // visual, or null.
      return ServiceLocator.Get<IDataService>().WeaponTypes.FirstOrDefault(w => w.WeaponTypeLevelVisual.Visuals.Contains(gearVisual)); 
    }
  }
} 
