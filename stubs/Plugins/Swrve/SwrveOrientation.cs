// Stand-in for the Swrve Unity SDK's SwrveOrientation: the orientation in-app messages are made for.
namespace Swrve
{
    public enum SwrveOrientation
    {
        Portrait,
    }
}
