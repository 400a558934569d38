/*
 * Payload classes for loot pack flows. One carries the received store loot pack sequence and one
 * carries the purchased loot category; the other two are empty markers.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Events
{
    public class OnLootPackInfoReceivedEvent
    {
        /// <summary>
        /// Keeps the caller's sequence reference as given and never enumerates it here, so a lazy
        /// sequence is evaluated again each time a consumer enumerates it.
        /// </summary>
        private IEnumerable<StoreLootpack> _lootPackItemInfos;

        public OnLootPackInfoReceivedEvent(IEnumerable<StoreLootpack> lootPackItemInfos)
        {
            _lootPackItemInfos = lootPackItemInfos;
        }

        public IEnumerable<StoreLootpack> LootPackItemInfos
        {
            get { return _lootPackItemInfos; }
        }
    }

    public class LootPackPurchasedEvent
    {
        private LootCategory _lootCategory;

        public LootPackPurchasedEvent(LootCategory lootCategory)
        {
            _lootCategory = lootCategory;
        }

        public LootCategory LootCategory
        {
            get { return _lootCategory; }
        }
    }

    public class LootChestSequenceFinishedEvent
    {

    }

    public class GachaScreenLoadedEvent
    {

    }
}
