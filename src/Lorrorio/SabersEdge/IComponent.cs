namespace Lorrorio.SabersEdge
{
    /// <summary>
    /// A piece of game data that the ComponentManager registers and finds again by its Id.
    /// </summary>
    public interface IComponent
    {
        string Id { get; }
    }
}
