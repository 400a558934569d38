/*
 * Type-safe enumeration of camera kinds. Each instance carries the anchor name used for lookups in
 * CameraCutControllerComponent and whether that camera frames a single target. The private
 * constructor limits the set to these ten static instances, so comparing references is enough.
 */
using System;

public sealed class ECameraType
{
    public readonly string Name;
    public readonly bool HasSingleTarget;

    private ECameraType(String name, bool hasSingleTarget)
    {
        Name = name;
        HasSingleTarget = hasSingleTarget;
    }

    public static readonly ECameraType Standard = new ECameraType("Standard_Camera", false);
    public static readonly ECameraType Action = new ECameraType("Animated_Action_Camera", false);
    public static readonly ECameraType Death = new ECameraType("Death_Camera", true);
    public static readonly ECameraType ActionCamera = new ECameraType("Action_Camera", false);
    public static readonly ECameraType Tactical = new ECameraType("Tactical_Camera", false);
    public static readonly ECameraType Reinforcement = new ECameraType("Reinforcement_Camera", false);
    public static readonly ECameraType Focus = new ECameraType("Focus_Camera", true);
    public static readonly ECameraType Magellan = new ECameraType("Magellan_Camera", false);
    public static readonly ECameraType Intro = new ECameraType("Intro_Camera", false);
    public static readonly ECameraType GameOver = new ECameraType("GameOver_Camera", false);

    /// <summary>
    /// Returning Name lets string concatenation build keys such as "Magellan_CameraTeam1".
    /// </summary>
    public override string ToString()
    {
        return Name;
    }
}
