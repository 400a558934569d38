namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// A condition on the characters allowed into an advanced fight.
    /// </summary>
    public interface IFightCondition : IComponent
    {
    }
}
