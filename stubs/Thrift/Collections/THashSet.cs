// Stand-in for the old synchronous Apache Thrift C# runtime: the set container of its generated code. No set is
// used here; the generated classes import this namespace, which needs a type.
using System.Collections.Generic;

namespace Thrift.Collections
{
    public class THashSet<T> : HashSet<T>
    {
    }
}
