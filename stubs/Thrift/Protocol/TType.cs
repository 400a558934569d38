// Stand-in for the old synchronous Apache Thrift C# runtime: the wire types (same numbers as on the wire).
namespace Thrift.Protocol
{
    public enum TType : byte
    {
        Stop = 0,
        Bool = 2,
        Double = 4,
        I32 = 8,
        String = 11,
        Struct = 12,
        Map = 13,
        List = 15
    }
}
