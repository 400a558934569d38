// Stand-in for the old synchronous Apache Thrift C# runtime: a transport, handing on to an ApacheThrift 0.25 transport.
extern alias ApacheThrift;

using A = ApacheThrift::Thrift.Transport;

namespace Thrift.Transport
{
    public abstract class TTransport
    {
        internal A.TTransport Inner { get; }

        protected TTransport(A.TTransport inner)
        {
            Inner = inner;
        }

        public void Write(byte[] buf, int off, int len)
        {
            Inner.WriteAsync(buf, off, len, default).GetAwaiter().GetResult();
        }
    }
}
