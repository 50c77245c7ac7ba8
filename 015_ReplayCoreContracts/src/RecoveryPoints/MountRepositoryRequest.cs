/*
 * Serializable request to mount a repository, identified by id and by name, with two flags that
 * adjust the mount.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
	[DataContract(Name = "mountRepositoryRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class MountRepositoryRequest
	{
		[DataMember(Name = "repositoryId")]
		public Guid RepositoryId { get; set;}

		/// <summary>
		/// Both bool members default to false when the sender leaves them unset.
		/// </summary>
		[DataMember(Name = "refreshRecoveryPointsCache")]
		public bool RefreshRecoveryPointsCache { get; set; }

		[DataMember(Name = "isNewlyCreatedRepository")]
		public bool IsNewlyCreatedRepository { get; set; }

		[DataMember(Name = "repositoryName")]
		public string RepositoryName { get; set; }
	}
}
