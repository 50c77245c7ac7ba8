/*
 * Holds repository details for integrity errors and adds no members of its own. Its two
 * constructors mirror the base ones; the second wraps a non-null exception into ErrorDetails. It
 * keeps its own data contract name.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[DataContract(Name = "repositoryIntegrityErrorEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class RepositoryIntegrityErrorEventDetailsInfo : RepositoryEventDetailsInfo
	{
		public RepositoryIntegrityErrorEventDetailsInfo(Guid repositoryId, string repositoryName)
			: base(repositoryId, repositoryName)
		{
		}

		public RepositoryIntegrityErrorEventDetailsInfo(Guid repositoryId, string repositoryName, Exception exception)
			: base(repositoryId, repositoryName, exception)
		{
		}
	}
}
