using System;
using UnityEngine;

/// <summary>
/// Position and orientation helpers.
/// </summary>
public static class PositionHelper
{
    /// <summary>
    /// The rotation about Y, in degrees, that turns the forward axis (+Z) towards the direction
    /// projected on the horizontal plane: +Z gives 0, +X gives 90, -X gives -90.
    /// </summary>
    public static float GetEulerYAngleFromDirection(Vector3 direction)
    {
        return (float)Math.Atan2(direction.x, direction.z) * Mathf.Rad2Deg;
    }
}
