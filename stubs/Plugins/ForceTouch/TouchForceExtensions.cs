// Stand-in for the outside force-touch extension of UnityEngine.Touch that the game calls (global namespace):
// a device without force touch, so every touch reports the game's "no pressure" pair (force 1, max force -1).
using UnityEngine;

public static class TouchForceExtensions
{
    public static float GetForce(this Touch touch)
    {
        return 1f;
    }

    public static float GetMaxForce(this Touch touch)
    {
        return -1f;
    }
}
