/*
 * Tells whether a format is one of the three Thrift variants; any other value, plain Json
 * included, gives false.
 */
namespace Lorrorio.SabersEdge.Serialization
{
	public static class SerializationFormatExtensions
	{
		public static bool IsThrift(this SerializationFormat format)
		{
			switch(format)
			{
			case SerializationFormat.ThriftBinary:
			case SerializationFormat.ThriftJson:
			case SerializationFormat.ThriftSimpleJson:
				return true;
			}
			return false;
		}
	}
}
