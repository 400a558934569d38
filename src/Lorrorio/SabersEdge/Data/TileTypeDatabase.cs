/*
 * Keeps its own list of tile types, copied from the given sequence when constructed. It answers
 * two queries: one tile type by id, and a lazy filter of tile types by ability type.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
    public class TileTypeDatabase
    {
        private List < TileType > _tileTypes;

        public TileTypeDatabase(IEnumerable <TileType> tileTypes)
        {
            // ToList makes a new list, so later changes to the source sequence do not show up
            // here.
            _tileTypes = tileTypes.ToList();
        }

        public TileType GetTypeById(
            ETileTypeId id
        ) {
            // If several entries share the id, the earliest in the list wins. If none match, the
            // default value of TileType is returned.
            return _tileTypes.FirstOrDefault (
                type => type.TypeId == id
            );
        }
        
        public IEnumerable <TileType> GetTileTypesByAbility (
            AbilityType type
        ) {
            foreach (TileType t in _tileTypes) {
                if (t.AbilityType == type) {
                    yield return t;
                }
            }
        }
    }
}
