namespace Replay.Core.Contracts.CloudStorage
{
    using System;
    using System.Collections.Generic;
    using global::Cloud.Common.Contracts.Storage;
    using Replay.Core.Contracts.RecoveryPoints;

    /// <summary>
    /// Set of methods for working with recovery point in cloud.
    /// </summary>
    public interface ICloudRecoveryPoint : IRecoveryPoint
    {
        /// <summary>
        /// Gets agent metadata id from which this recovery point was created.
        /// </summary>
        Guid AgentMetadataId { get; }

        /// <summary>
        /// Gets incomplete volume images.
        /// </summary>
        IEnumerable<ICloudVolumeImage> IncompleteVolumeImages { get; }

        /// <summary>
        /// Gets a value that indicates whether recovery point is in a replicated cloud backup repository.
        /// </summary>
        bool IsReplicated { get; }

        /// <summary>
        /// Gets RecoveryPointId info.
        /// </summary>
        RecoveryPointId CloudId { get; }

        /// <summary>
        /// Sets the encryption key passphrase.
        /// </summary>
        /// <param name="encryptionKeyPassphrase">The encryption key passphrase.</param>
        void SetEncryptionKeyPassphrase(string encryptionKeyPassphrase);
    }
}
