/*
 * Catalog of metadata entries: Create methods take a name and length and return writers, Open
 * methods take an entry id and return readers, each in plain and raw forms.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Containers.Contracts;

namespace Replay.Core.Contracts.RecoveryPoints.MetadataStorage
{
    public interface IRecoveryPointMetadataStorage
    {
        ulong RootRpfsFileId { get; }

        /// <summary>
        /// Gets immutable list of all stored entries
        /// </summary>
        IList<RecoveryPointMetadataEntry> Entries { get; }

        IRecoveryPointMetadataWriter CreateMetadataEntry(string name, ulong length);
        IRecoveryPointMetadataRawWriter CreateMetadataEntryRaw(string name, ulong length);
        IRecoveryPointMetadataReader OpenMetadataEntry(Guid id);
        IRecoveryPointMetadataRawReader OpenMetadataEntryRaw(Guid id);
        /// <summary>
        /// Registers a builder or a volume image with this storage.
        /// </summary>
        void AddBuilder(IVolumeImageBuilderBase builder);
        void AddVolumeImage(IVolumeImage volumeImage);
    }
}
