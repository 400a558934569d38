namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// The view of every BuffEffect* variant that a BuffData lists by id.
    /// </summary>
    public interface IBuffEffect : IComponent
    {
    }
}
