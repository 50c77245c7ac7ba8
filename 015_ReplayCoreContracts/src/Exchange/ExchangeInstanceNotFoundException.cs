/*
 * Exception for an Exchange instance that cannot be found, built on ReplayException with the four
 * usual exception constructors. The protected SerializationInfo constructor lets this
 * [Serializable] type be rebuilt after serialization.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Exchange
{
	[Serializable]
	public class ExchangeInstanceNotFoundException : ReplayException
	{
		public ExchangeInstanceNotFoundException(string message)
			: base(message)
		{
		}

		public ExchangeInstanceNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public ExchangeInstanceNotFoundException()
		{
		}

		protected ExchangeInstanceNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
