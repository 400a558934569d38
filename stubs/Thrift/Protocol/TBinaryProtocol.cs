// Stand-in for the old synchronous Apache Thrift C# runtime: the binary encoding (ApacheThrift 0.25's).
extern alias ApacheThrift;

using Thrift.Transport;
using A = ApacheThrift::Thrift.Protocol;

namespace Thrift.Protocol
{
    public class TBinaryProtocol : TProtocol
    {
        public TBinaryProtocol(TTransport trans) : base(trans, new A.TBinaryProtocol(trans.Inner))
        {
        }
    }
}
