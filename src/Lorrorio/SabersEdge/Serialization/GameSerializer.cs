using System;
using System.IO;
using System.Text;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

using Thrift.Protocol;
using Thrift.Transport;

using Lorrorio.Unity.BuildTools;

namespace Lorrorio.SabersEdge.Serialization
{
	/// <summary>
	/// Serializer for an IThriftObject
	/// </summary>
	public static class GameSerializer
	{
		/// <summary>
		/// For json, we override the default method of serializing instead of creating attributes in the TBase object
		/// This lets us control the naming more easily in one place
		/// </summary>
		private class ThriftToJsonContractResolver : DefaultContractResolver
		{
			/// <summary>
			/// Returning null drops the member, so the Thrift __isset bookkeeping never shows up in
			/// JSON output.
			/// </summary>
			protected override JsonProperty CreateProperty (System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
			{
				// fix to avoid __isset to be serialized
				
				if (typeof(TBase).IsAssignableFrom(member.DeclaringType) &&
				    member.Name == "__isset") {
					return null;
				}
				
				return base.CreateProperty (member, memberSerialization);
			}

			/// <summary>
			/// Only the first character is lowercased: "PlayerId" becomes "playerId" and "playerId"
			/// stays the same. An empty name would throw here.
			/// </summary>
			protected override string ResolvePropertyName(string propertyName)
			{
				// convert the first letter of property names to lowercase
				if (!char.IsLower(propertyName[0])) {
					return char.ToLower(propertyName[0]) + propertyName.Substring(1);
				} else {
					return propertyName;
				}
			}
		}
	
		/// <summary>
		/// One shared settings instance is used so Encode and Decode name fields the same way in
		/// both directions.
		/// </summary>
		private static JsonSerializerSettings JsonNetSerializerSettings = new JsonSerializerSettings {
			ContractResolver = new ThriftToJsonContractResolver (),
		};
	
		/// <summary>
		/// Does a full decode, optimized for memory usage
		/// </summary>
		public static T Decode<T> (byte[] bytes, SerializationFormat format) where T : TBase, new ()
		{
			// The three Thrift formats read from a stream over the bytes; plain Json goes through
			// Json.NET instead.
			if (format.IsThrift()) {
				using (var ms = new MemoryStream(bytes)) {
					try {
						var trans = new TStreamTransport(ms, ms);
						// T is a reference type under the TBase constraint, so this always ends up
						// creating a new instance.
						var thriftResult = default(T) != null ? default(T) : Activator.CreateInstance<T>();
						TProtocol protocol;
						switch (format) {
						case SerializationFormat.ThriftBinary:
							protocol = new TBinaryProtocol(trans);
							break;
						case SerializationFormat.ThriftJson:
							protocol = new TJSONProtocol(trans);
							break;
						case SerializationFormat.ThriftSimpleJson:
							protocol = new TSimpleJSONProtocol(trans);
							break;
						default:
							throw new NotSupportedException ();
						}
						thriftResult.Read (protocol);
						return thriftResult;
					} catch (TTransportException e) {
						throw new DecodeFailedException(e.Message, e);
					}
				}
			} else if (format == SerializationFormat.Json) {
				// Bytes are read as UTF-8, which matches what Encode writes.
				var jsonString = Encoding.UTF8.GetString (bytes);
				return JsonConvert.DeserializeObject<T> (jsonString, JsonNetSerializerSettings);
			}
			throw new NotSupportedException("Unsupported serialization format");
		}
	
		/// <summary>
		/// Encode the specified tObject.
		/// </summary>
		/// <param name='tObject'>
		/// T object.
		/// </param>
		public static byte[] Encode(TBase tObject, SerializationFormat format)
		{
			// The three Thrift formats write into a memory stream; plain Json is serialized by
			// Json.NET.
			if (format.IsThrift()) {
				using (var ms = new MemoryStream()) {
					var trans = new TStreamTransport(ms, ms);
					TProtocol protocol;
					switch (format) {
					case SerializationFormat.ThriftBinary:
						protocol = new TBinaryProtocol(trans);
						break;
					case SerializationFormat.ThriftJson:
						protocol = new TJSONProtocol(trans);
						break;
					case SerializationFormat.ThriftSimpleJson:
						protocol = new TSimpleJSONProtocol(trans);
						break;
					default:
						throw new NotSupportedException ("Unsupported serialization format");
					}
					tObject.Write (protocol);
					// Copies the written bytes out before the stream is disposed.
					return ms.ToArray (); //expensive but needed
				}
			} else if (format == SerializationFormat.Json) {
				// Formatting.None keeps the JSON payload compact.
				var jsonString = JsonConvert.SerializeObject (tObject, Formatting.None, JsonNetSerializerSettings);
				return Encoding.UTF8.GetBytes(jsonString);
			}
			throw new NotSupportedException("Unsupported serialization format");
		}
	
		/// <summary>
		/// Encode the specified tObject using the settings configured in BuildInfo.
		/// </summary>
		/// <param name='tObject'>
		/// T object.
		/// </param>
		public static byte[] EncodeWithConfigurableFormat(TBase tObject)
		{
			return Encode(tObject, GetConfiguredSerializationFormat());
		}

		/// <summary>
		/// Does a full decode, optimized for memory usage, using the settings configured in BuildInfo.
		/// </summary>
		public static T DecodeWithConfigurableFormat<T>(byte[] bytes) where T : TBase, new ()
		{
			// The format must match the one used to encode, or decoding fails or produces wrong
			// data.
			return Decode<T>(bytes, GetConfiguredSerializationFormat());
		}

		/// <summary>
		/// Gets the serialization format based on the current settings in BuildInfo
		/// </summary>
		/// <returns>The configured serialization format.</returns>
		public static SerializationFormat GetConfiguredSerializationFormat()
		{
			// An unknown or misspelled name falls back to ThriftBinary instead of throwing. The
			// name has to match an enum member exactly, including case.
			var curString = BuildInfo.ServiceSerializationFormat;
			if (Enum.IsDefined (typeof(SerializationFormat), curString)) {
				return (SerializationFormat)Enum.Parse (typeof(SerializationFormat), curString);
			} else {
				return SerializationFormat.ThriftBinary;
			}
		}
	}
}
