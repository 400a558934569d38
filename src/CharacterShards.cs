using Lorrorio.SabersEdge.Data;

/// <summary>
/// Looted shards of a character; IsUnlock is set when these shards unlock the character.
/// </summary>
public class CharacterShards : LootInfo
{
    public override LootInfoType LootInfoType
    {
        get { return LootInfoType.CharacterShards; }
    }

    /// <summary>
    /// Id of the character (its static data id).
    /// </summary>
    public string StaticId { get; set; }

    public int Shards { get; set; }

    public bool IsUnlock { get; set; }

    /// <summary>
    /// The player's character with that id, locked ones included, or the character's static data
    /// when the player has never had it.
    /// </summary>
    public Character Character
    {
        get
        {
            return DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(StaticId, true)
                ?? ComponentManager.Instance.GetComponent<Character>(StaticId);
        }
    }
}
