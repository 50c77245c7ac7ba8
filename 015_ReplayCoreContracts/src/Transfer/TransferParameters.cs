using System;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// A unified transfer parameters for metadata and blocks data transfers
    /// </summary>
	public class TransferParameters
	{
        /// <summary>
        /// Represents blcoks data transfer request.
        /// </summary>
        public TransferJobRequest Request { get; set; }

        /// <summary>
        /// Represents blocks data transfer agent.
        /// </summary>
        public IProtectedAgent Agent { get; set; }

        /// <summary>
        /// Represents blocks data transfer agent configuration.
        /// </summary>
        public AgentTransferConfiguration TransferConfiguration { get; set; }

        /// <summary>
        /// Represents blocks data transfer volumes.
        /// </summary>
        public VolumeNameCollection VolumeNames { get; set; }

        /// <summary>
        /// Represents blocks data transfer dependent volumes.
        /// </summary>
        public VolumeNameCollection DependentVolumeNames { get; set; }

        /// <summary>
        /// Represents metadata transfer target repository.
        /// </summary>
	    public IRepository Repository { get; set; }

        /// <summary>
        /// Represents encryption key id.
        /// </summary>
        public string EncryptionKeyId { get; set; }

        /// <summary>
        /// Represents transfer code.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Represents transfer encryption key.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Represents transfer is base image
        /// </summary>
        public bool ForceBaseImage { get; set; }

        /// <summary>
        /// Represents latest epoch seen by core
        /// </summary>
        public uint LatestEpochSeenByCore { get; set; }

        /// <summary>
        /// Represents core Id
        /// </summary>
        public Guid CoreId { get; set; }

        /// <summary>
        /// Represents transfer type
        /// </summary>
        public AgentType TransferType { get; set; }
	}
}
