// Stand-in for the old synchronous Apache Thrift C# runtime: a struct that reads and writes itself.
namespace Thrift.Protocol
{
    public interface TBase : TAbstractBase
    {
        void Read(TProtocol iprot);
    }
}
