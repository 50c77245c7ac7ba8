/*
 * Reports the state of an Exchange server command: flags for running and finished, the command
 * name, a ServerError failure reason, and lists of processed and excluded services.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using WCFClientBase;

namespace Replay.Agent.Contracts.Exchange
{
	[DataContract(Name = "exchangeServerCommandStatus",
		Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ExchangeServerCommandStatus
	{
		/// <summary>
		/// Code-built instances start with empty service lists, so callers can add names without
		/// null checks. Deserialized instances get the lists from the message.
		/// </summary>
		public ExchangeServerCommandStatus()
		{
			ExcludedServices = new StringCollection();
			ProcessedServices = new StringCollection();
		}

		[DataMember(Name = "failureReason")]
		public ServerError FailureReason
		{
			get;
			set;
		}

		[DataMember(Name = "isRunning")]
		public bool IsRunning
		{
			get;
			set;
		}

		[DataMember(Name = "isFinished")]
		public bool IsFinished
		{
			get;
			set;
		}

		[DataMember(Name = "command")]
		public ExchangeServerCommandName CommandName
		{
			get;
			set;
		}

		[DataMember(Name = "processedServices")]
		public StringCollection ProcessedServices { get; set; }

		[DataMember(Name = "excludedServices")]
		public StringCollection ExcludedServices { get; set; }
	}
}
