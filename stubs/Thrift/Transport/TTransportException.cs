// Stand-in for the old synchronous Apache Thrift C# runtime: a transport failure (e.g. the data ended early).
using System;

namespace Thrift.Transport
{
    public class TTransportException : TException
    {
        public TTransportException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
