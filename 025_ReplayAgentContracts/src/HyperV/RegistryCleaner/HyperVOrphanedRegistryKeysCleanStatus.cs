/*
 * Status of an orphaned registry key clean-up: flags for running and finished and a ServerError
 * failure reason. It has the same shape as the Exchange command status, without the service lists.
 */
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Agent.Contracts.HyperV.RegistryCleaner
{
	[DataContract(Name = "hyperVOrphanedRegistryKeysCleanStatus",
		Namespace = "http://ralridor.com/management/api/2010/05")]
	public class HyperVOrphanedRegistryKeysCleanStatus
	{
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
	}
}
