/*
 * Holds special types copied into a list at construction and finds the first whose TileType
 * matches, returning null when none does.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
    public class SpecialTypeDatabase
    {
        private List<SpecialType> _specialTypes;

        public SpecialTypeDatabase(IEnumerable<SpecialType> specialTypes)
        {
            _specialTypes = specialTypes.ToList();
        }

        public IEnumerable<SpecialType> SpecialTypes
        {
            get
            {
                return _specialTypes;
            }
        }

        public SpecialType GetSpecialTypeByTileId(ETileTypeId tileType)
        {
            return _specialTypes.FirstOrDefault(type => type.TileType == tileType);
        }
    }
}
