/*
 * Data contract that asks for an Exchange server command to run within a timeout.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Exchange
{
	[DataContract(Name = "exchangeServerCommandRequest",
		Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ExchangeServerCommandRequest
	{
		/// <summary>
		/// Requests built in code wait five minutes by default. Deserialized requests skip this
		/// constructor and take the timeout from the message.
		/// </summary>
		public ExchangeServerCommandRequest()
		{
			OperationTimeout = TimeSpan.FromMinutes(5);
		}

		[DataMember(Name = "command")]
		public ExchangeServerCommandName CommandName { get; set; }

		[DataMember(Name = "operationTimeout")]
		public TimeSpan OperationTimeout { get; set; }
	}
}
