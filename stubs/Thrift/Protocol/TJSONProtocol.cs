// Stand-in for the old synchronous Apache Thrift C# runtime: the JSON encoding (ApacheThrift 0.25's).
extern alias ApacheThrift;

using Thrift.Transport;
using A = ApacheThrift::Thrift.Protocol;

namespace Thrift.Protocol
{
    public class TJSONProtocol : TProtocol
    {
        public TJSONProtocol(TTransport trans) : base(trans, new A.TJsonProtocol(trans.Inner))
        {
        }
    }
}
