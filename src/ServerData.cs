using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Newtonsoft.Json;

/// <summary>
/// Turns the server's inventory records (ServerItem: server id, kind, JSON of the item) into the
/// player's items and back. Each item keeps its record (IServerSyncable.ServerItem), so later
/// updates name the same server id. Records of an unknown kind are skipped.
/// </summary>
public static class ServerData
{
    /// <summary>
    /// ServerItem.Type of each kind of item.
    /// </summary>
    public const string CharacterType = "character";
    public const string GearType = "gear";
    public const string XpPackType = "xppack";

    /// <summary>
    /// Sorts the records into characters, gear and XP packs; a null inventory gives empty lists.
    /// </summary>
    public static void Parse(IEnumerable<ServerItem> inventory, out List<CharacterItem> characters, out List<GearItem> gears, out List<XpPackItem> xpPacks)
    {
        characters = new List<CharacterItem>();
        gears = new List<GearItem>();
        xpPacks = new List<XpPackItem>();

        if (inventory == null)
            return;

        foreach (ServerItem serverItem in inventory)
        {
            switch (serverItem.Type)
            {
                case CharacterType:
                    characters.Add(Decode<CharacterItem>(serverItem));
                    break;
                case GearType:
                    gears.Add(Decode<GearItem>(serverItem));
                    break;
                case XpPackType:
                    xpPacks.Add(Decode<XpPackItem>(serverItem));
                    break;
            }
        }
    }

    /// <summary>
    /// Puts the inventory that came with a server answer into the profile that came with it; the
    /// profile's lists are left alone when the answer has no inventory.
    /// </summary>
    public static void Parse(IEnumerable<ServerItem> inventory, PlayerItem profile)
    {
        if (inventory == null)
            return;

        List<CharacterItem> characters;
        List<GearItem> gears;
        List<XpPackItem> xpPacks;
        Parse(inventory, out characters, out gears, out xpPacks);

        profile.Characters = characters;
        profile.Gears = gears;
        profile.XpPacks = xpPacks;
    }

    /// <summary>
    /// The records of the given items, to update on the server: each with its server id (0 for an
    /// item the server has no record of) and the item as JSON.
    /// </summary>
    public static IEnumerable<ServerItem> Save(IEnumerable<CharacterItem> characters, IEnumerable<GearItem> gears, IEnumerable<XpPackItem> xpPacks)
    {
        return characters.Select(c => Encode(c, CharacterType))
            .Concat(gears.Select(g => Encode(g, GearType)))
            .Concat(xpPacks.Select(x => Encode(x, XpPackType)));
    }

    private static T Decode<T>(ServerItem serverItem) where T : IServerSyncable, new()
    {
        T item = string.IsNullOrEmpty(serverItem.Properties) ? new T() : Serializer.JsonDecode<T>(serverItem.Properties);
        item.ServerItem = serverItem;
        return item;
    }

    private static ServerItem Encode(IServerSyncable item, string type)
    {
        return new ServerItem
        {
            Id = item.ServerItem != null ? item.ServerItem.Id : 0,
            Type = type,
            // Json.NET with its default settings, as the JSON adapter that reads it back.
            Properties = JsonConvert.SerializeObject(item)
        };
    }
}
