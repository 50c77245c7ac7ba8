/*
 * Data contract that returns the transaction Id for a nightly jobs operation.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.NightlyJobs
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "nightlyJobsStatus")]
	public class NightlyJobsStatus
	{
		[DataMember(Name = "transactionId")]
		public Guid TransactionId { get; set; }
	}
}
