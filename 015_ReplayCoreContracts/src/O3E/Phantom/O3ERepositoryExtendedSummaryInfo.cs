/*
 * Extends the common repository extended summary with the path of the repository's root folder,
 * published under its own contract name in the management API namespace.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [DataContract(Name = "o3ePhantomRepositoryExtendedSummaryInfo", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ERepositoryExtendedSummaryInfo : RepositoryExtendedSummaryInfo
    {
        /// <summary>
        /// Folder path to specific repository.
        /// </summary>
        [DataMember(Name = "rootFolderPath")]
        public String RootFolderPath { get; set; }
    }
}
