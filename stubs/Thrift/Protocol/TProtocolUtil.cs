// Stand-in for the old synchronous Apache Thrift C# runtime: skipping a value of a given wire type.
extern alias ApacheThrift;

using A = ApacheThrift::Thrift.Protocol;

namespace Thrift.Protocol
{
    public static class TProtocolUtil
    {
        public static void Skip(TProtocol prot, TType type)
        {
            TProtocol.Wait(() => A.Utilities.TProtocolUtil.SkipAsync(prot.Inner, (A.Entities.TType)type, default));
        }
    }
}
