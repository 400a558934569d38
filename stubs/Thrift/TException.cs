// Stand-in for the old synchronous Apache Thrift C# runtime: base of its exceptions.
using System;

namespace Thrift
{
    public class TException : Exception
    {
        public TException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
