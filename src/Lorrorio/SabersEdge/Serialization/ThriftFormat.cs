/*
 * Lists three Thrift serialization formats: binary, JSON and simple JSON.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Serialization
{
	public enum ThriftFormat
	{
		Binary,
		Json,
		SimpleJson
	}
}
