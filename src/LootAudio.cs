/*
 * Holds the names of loot sound effects as static read-only strings, so every caller uses one
 * shared spelling of each name.
 */
using UnityEngine;

public static class LootAudio
{
    public static readonly string SFX_Ambient_Inside = "Loot_Ambient_Inside";
    public static readonly string SFX_Chest_Open = "Loot_Chest_Open";
    public static readonly string SFX_Trap_Open = "Loot_Trap_Open";
    public static readonly string SFX_Travel_Card = "Loot_Travel_Card";
    public static readonly string SFX_Character_Unlock_Transition = "Loot_Character_Unlock_Transition";
    public static readonly string SFX_Card_Energy_Glow = "Loot_Card_Energy";
    /// <summary>
    /// Use the string exactly as written, since its spelling differs from the field name.
    /// </summary>
    public static readonly string SFX_Card_Flipped_Uncommon = "Sfx_Card_Flipped_Uncommun";
    public static readonly string SFX_Card_Flipped_Rare = "Sfx_Card_Flipped_Rare";
    public static readonly string SFX_Card_Flipped_Epic = "Sfx_Card_Flipped_Epic";
    public static readonly string SFX_Card_Flipped_Legendary = "Sfx_Card_Flipped_Legendary";
    public static readonly string SFX_Card_Flipped_Unique = "Sfx_Card_Flipped_Unique";
    public static readonly string BusAmbient = "Loot_Ambient";
}
