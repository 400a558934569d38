/*
 * Stores loot tables, looked up by id, and loot packs kept sorted by GridIndex from construction
 * onward.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Data
{
  public class LootDatabase
  {
    private List<LootTable> _lootTables;
    private List<LootPack> _lootPacks;

    public IEnumerable<LootTable> LootTables { get { return _lootTables; } }
    public IEnumerable<LootPack> LootPacks { get { return _lootPacks; } }

    public LootDatabase(IEnumerable<LootTable> lootTables, IEnumerable<LootPack> lootPacks)
    {
      _lootTables = lootTables.ToList();
      // OrderBy is stable, so packs sharing a GridIndex keep their input order.
      _lootPacks = lootPacks.OrderBy(pack => pack.GridIndex).ToList();
    }

    public LootTable GetLootTable(string lootTableId)
    {
      // Returns null when no table has this id.
      return _lootTables.FirstOrDefault(lt => lt.Id == lootTableId);
    }

    public IEnumerable<LootPack> GetCurrentPlayerLootPacks()
    {
      // Hands back the whole sorted pack list.
      return LootPacks;
    }

  }
}
