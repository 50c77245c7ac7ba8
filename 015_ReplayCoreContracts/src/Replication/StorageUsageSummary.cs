using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Summary with details about storage space usage.
	/// </summary>
	[DataContract( Name = "storageUsageSummary", Namespace = CoreServiceContractVersion.Namespace )]
	public class StorageUsageSummary
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StorageUsageSummary"/> class.
		/// </summary>
		public StorageUsageSummary()
		{
			// Both collections start empty so callers can add to them at once. Deserialization
			// bypasses constructors and sets them only from the incoming data.
			Repositories = new RepositoryStorageUsageSummaryCollection();
			Agents = new AgentStorageUsageSummaryCollection();
		}

		/// <summary>
		/// Gets the collection of <see cref="RepositoryStorageUsageSummary"/>
		/// </summary>
		/// <value>The repositories.</value>
		[DataMember( Name = "repositories" )]
		public RepositoryStorageUsageSummaryCollection Repositories { get; private set; }
		
		/// <summary>
		/// Gets the collection of <see cref="AgentStorageUsageSummary"/>
		/// </summary>
		/// <value>The agents.</value>
		[DataMember( Name = "agents" )]
		public AgentStorageUsageSummaryCollection Agents { get; private set; }
	}
}
