using UnityEngine;

/// <summary>
/// State of the tooltip press handed to an ITooltipable: whether the finger is down, where
/// (viewport coordinates, 0 to 1) and how hard (Force out of MaxForce; MaxForce is not above 0
/// when the device does not measure force).
/// </summary>
public class TooltipInfo
{
    public bool Pressed { get; set; }

    public Vector2 Position { get; set; }

    public float Force { get; set; }

    public float MaxForce { get; set; }
}
