// Stand-in for the old synchronous Apache Thrift C# runtime: anything that writes itself.
namespace Thrift.Protocol
{
    public interface TAbstractBase
    {
        void Write(TProtocol oprot);
    }
}
