/*
 * Exception for failed decoding, keeping the message and the underlying cause.
 */
using System;

namespace Lorrorio.SabersEdge.Serialization
{
	public class DecodeFailedException : Exception
	{
		public DecodeFailedException( string message, Exception inner ) : base( message, inner ) { }
	}
}
