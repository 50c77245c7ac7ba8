using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackupStorage;
using Replay.Core.Contracts.O3E.Phantom;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// These KnownType entries let the three derived summaries travel through this base contract.
	/// Any new subclass must be listed here, or serialization fails.
	/// </summary>
	[DataContract(Name = "repositoryExtendedSummaryInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
	[KnownType(typeof(DvmRepositoryExtendedSummaryInfo))]
    [KnownType(typeof(O3ERepositoryExtendedSummaryInfo))]
    [KnownType(typeof(BackupRepositoryExtendedSummaryInfo))]    
	public class RepositoryExtendedSummaryInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RepositoryExtendedSummaryInfo"/> class.
		/// </summary>
		public RepositoryExtendedSummaryInfo()
		{
			// The setter is private, so this empty collection is the one callers fill.
			// Deserialization does not run this constructor and assigns the member directly.
			Usages = new RepositoryUsageCollection();
        }
		/// <summary>
		/// Gets or sets the GUID identifier of the repository.
		/// </summary>		
		[DataMember(Name="id")]
		public Guid Id { get; set; }
        
		[DataMember(Name = "info")]
		public RepositoryInfo Info { get; set; }
		
		[DataMember(Name = "usages")]
		public RepositoryUsageCollection Usages { get; private set; }
	}
}
