/// <summary>
/// Holds the string names of the audio buses and sound effects for victory rewards, pairing each
/// kind (reputation XP and level, character XP and level, currency, keys) with a bus name and an
/// SFX name. All fields are static readonly, so they can be read but not reassigned.
/// </summary>
public static class VictoryAudio
{

	public static readonly string BusReputationXP = "REPUTATION_XP";
	public static readonly string BusReputationLevel = "REPUTATION_LEVEL";
	public static readonly string BusCharacterXP = "CHARACTER_XP";
	public static readonly string BusCharacterLevel = "CHARACTER_LEVEL";
	public static readonly string BusCurrency = "CURRENCY";
	public static readonly string BusKeys = "KEYS";
	public static readonly string SFX_ReputationXP = "Victory_Reputation_XP";
	public static readonly string SFX_ReputationLevel = "Victory_Reputation_LevelUp";
	public static readonly string SFX_CharacterXP = "Victory_Character_XP";
	public static readonly string SFX_CharacterLevel = "Victory_Character_LevelUp";
	public static readonly string SFX_Currency = "Victory_Currency";
	public static readonly string SFX_Keys = "Victory_Keys";
}
