using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	/// <summary>
	/// The file name is spelled differently from the class; only the contract name matters on the
	/// wire.
	/// </summary>
	[DataContract(Name = "repositoryVersionDeleteErrorDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class RepositoryVersionDeleteErrorDetailsInfo : RepositoryEventDetailsInfo
	{
		/// <summary>
		/// Records the failing version number; the exception may be null and then ErrorDetails
		/// stays empty.
		/// </summary>
		public RepositoryVersionDeleteErrorDetailsInfo(Guid repositoryId, string repositoryName, Exception exception, ulong versionNumber)
			: base(repositoryId, repositoryName, exception)
		{
			VersionNumber = versionNumber;
		}
		
		[DataMember(Name = "versionNumber")]
		public ulong VersionNumber { get; set; }
	}
}
