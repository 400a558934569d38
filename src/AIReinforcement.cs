using Lorrorio.SabersEdge.Data;

/// <summary>
/// An opponent waiting on the bench, with the behaviour it will play with once it joins.
/// </summary>
public class AIReinforcement
{
    public AIReinforcement(Character character, BehaviorType behavior)
    {
        Character = character;
        Behavior = behavior;
    }

    public Character Character { get; private set; }

    public BehaviorType Behavior { get; private set; }
}
