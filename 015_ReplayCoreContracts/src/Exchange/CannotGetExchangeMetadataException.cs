/*
 * Exception for a failure to obtain Exchange metadata, built on ReplayException with the four
 * usual exception constructors. The protected SerializationInfo constructor lets this
 * [Serializable] type be rebuilt after serialization.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Exchange
{
	[Serializable]
	public class CannotGetExchangeMetadataException : ReplayException
	{
		public CannotGetExchangeMetadataException(string message)
			: base(message)
		{
		}

		public CannotGetExchangeMetadataException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public CannotGetExchangeMetadataException()
		{
		}

		protected CannotGetExchangeMetadataException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
