/*
 * Keeps regions sorted by their Type value from construction on and finds a region by type,
 * returning null when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
    public class RegionDatabase
    {
        private List<Region> _regions;

        public RegionDatabase(IEnumerable<Region> regions)
        {
            _regions = regions.OrderBy(region => region.Type).ToList();
        }

        public List<Region> Regions
        {
            get
            {
                return _regions;
            }
        }

        public Region GetRegionByType(RegionType type)
        {
            // If two regions share a type, the first after the stable sort, and so the first in
            // input order, is returned.
            return _regions.FirstOrDefault(n => n.Type == type);
        }
    }
}
