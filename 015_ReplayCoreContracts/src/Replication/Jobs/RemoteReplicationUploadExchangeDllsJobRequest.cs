/*
 * Child request for a remote replication Exchange DLL upload that adds a set of Exchange server
 * versions to the base fields.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Exchange;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Input data for <see cref="Core.Jobs.RemoteReplicationUploadExchangeDllsJob" />.
	/// </summary>
	[DataContract(Name = "remoteReplicationUploadExchangeDllsJobRequest")]
	public class RemoteReplicationUploadExchangeDllsJobRequest : RemoteReplicationChildJobRequest
	{
		/// <summary>
		/// The DataContract gives no Namespace, so the default one derived from the CLR namespace
		/// applies.
		/// </summary>
		[DataMember(Name = "exchangeVersions")]
		public ExchangeServerVersions ExchangeVersions { get; set; }
	}
}
