/*
 * Two platform values: Local is 0, the enum default; the other is 1.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum Platform
    {
        Local = 0,
        Facebook
    }
}
