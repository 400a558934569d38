/*
 * Banner layouts: Default is 0, Facebook is 1.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum BannerTemplate
    {
        Default = 0,
        Facebook
    }
}
