/*
 * Converts Thrift-generated objects to and from bytes through an in-memory stream transport. Byte
 * arrays are decoded with the binary protocol. Strings are turned into UTF-8 bytes and decoded
 * with Thrift's JSON protocol. Encode picks the protocol from ThriftFormat and returns everything
 * written. Transport errors while decoding become DecodeFailedException, while other exceptions
 * pass through unchanged.
 */
using System;
using System.Text;
using System.IO;

using UnityEngine;


using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Serialization
{
	public static class ThriftSerializer
	{
		public static T Decode<T>(byte[] bytes) where T : TBase, new()
		{
			var obj = new T();
            using (var memory = new MemoryStream(bytes))
            {
                try
                {
                    // The same MemoryStream serves as both input and output of the transport. Only
                    // reading happens here.
                    var inputProtocol = new TBinaryProtocol(new TStreamTransport(memory, memory));
                    obj.Read(inputProtocol);
                }
                catch (TTransportException ex)
                {
                    throw new DecodeFailedException(ex.Message, ex);
                }
            }
			return obj;
		}

		public static T Decode<T>(string data) where T : TBase, new()
		{
			var obj = new T();

            using (var memory = new MemoryStream(Encoding.UTF8.GetBytes(data)))
            {
                try
                {
                    // Uses TJSONProtocol, so this overload reads Json-format output from Encode.
                    // It cannot read SimpleJson output, which Thrift treats as a write-only
                    // format.
                    var inputProtocol = new TJSONProtocol(new TStreamTransport(memory, memory));
                    obj.Read(inputProtocol);
                }
                catch (TTransportException ex)
                {
                    throw new DecodeFailedException(ex.Message, ex);
                }
            }
			
			return obj;
		}

		public static byte[] Encode(TBase tObject, ThriftFormat format)
		{
			// Replaced by memory.ToArray before returning. It stays empty only if something
			// throws, in which case the method does not return.
			var finalBytes = new byte[0];

			using (var memory = new MemoryStream())
			{
				var stream = new TStreamTransport(memory, memory);
				TProtocol outputProtocol;

				switch(format) {
					case ThriftFormat.Binary:
						outputProtocol = new TBinaryProtocol(stream);
						break;
					case ThriftFormat.Json:
						outputProtocol = new TJSONProtocol(stream);
						break;
					case ThriftFormat.SimpleJson:
						outputProtocol = new TSimpleJSONProtocol(stream);
						break;
					default:
						// An unknown format throws before anything is written.
						throw new NotSupportedException();
				}

				tObject.Write(outputProtocol);

				// ToArray copies every byte written to the stream, whatever its current position.
				finalBytes = memory.ToArray();
			}

			return finalBytes;
		}
	}
}
