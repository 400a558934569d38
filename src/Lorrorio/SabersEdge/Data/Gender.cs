/*
 * Gender values, numbered from Male at 0: Female is 1 and EmpireBoss is 2.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum Gender
    {
        Male = 0,
        Female,
        EmpireBoss
    }
}
