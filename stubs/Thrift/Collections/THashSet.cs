// Stand-in for the old synchronous Apache Thrift C# runtime: the set container of its generated code.
using System.Collections.Generic;

namespace Thrift.Collections
{
    public class THashSet<T> : HashSet<T>
    {
    }
}
