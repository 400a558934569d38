using UnityEngine;

/// <summary>
/// What the input components remember of one finger: when and where it went down, and where it was
/// last seen during a drag. A value type: a copy taken out of a dictionary must be written back.
/// </summary>
public struct TouchInfo
{
    public float startTime;
    public Vector3 startPosition;
    public Vector2 lastPosition;
}
