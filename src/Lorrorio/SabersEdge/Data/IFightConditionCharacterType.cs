namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// A condition on the type of a character (id, profile, minimum rarity) in an advanced fight.
    /// </summary>
    public interface IFightConditionCharacterType : IComponent
    {
    }
}
