/*
 * Provides base details for repository events. It sets the inherited RepositoryId, adds a
 * serialized RepositoryName, and converts an optional exception into a WCFClientBase.ServerError
 * stored in the inherited ErrorDetails.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[DataContract(Name = "repositoryEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class RepositoryEventDetailsInfo : EventDetailsInfo
	{
		/// <summary>
		/// Chains to the three-argument constructor with a null exception, so ErrorDetails is left
		/// as it was.
		/// </summary>
		public RepositoryEventDetailsInfo(Guid repositoryId, string repositoryName)
			: this(repositoryId, repositoryName, null)
		{
		}

		public RepositoryEventDetailsInfo(Guid repositoryId, string repositoryName, Exception exception)
		{
			RepositoryId = repositoryId;
			RepositoryName = repositoryName;

			if (exception != null)
			{
				ErrorDetails = new WCFClientBase.ServerError(exception);
			}
		}

		[DataMember(Name = "repositoryName")]
		public string RepositoryName { get; set; }
	}
}
