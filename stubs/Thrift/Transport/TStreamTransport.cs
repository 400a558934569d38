// Stand-in for the old synchronous Apache Thrift C# runtime: a transport over an input and an output stream.
extern alias ApacheThrift;

using System.IO;
using A = ApacheThrift::Thrift;

namespace Thrift.Transport
{
    public class TStreamTransport : TTransport
    {
        public TStreamTransport(Stream inputStream, Stream outputStream)
            : base(new A.Transport.Client.TStreamTransport(inputStream, outputStream, new A.TConfiguration()))
        {
        }
    }
}
