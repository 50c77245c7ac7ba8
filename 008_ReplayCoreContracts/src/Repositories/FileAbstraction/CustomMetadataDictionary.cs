using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Contracts.Virtualization;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Core.Contracts.HyperV;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.VSphere.DiskVolumes;
using Replay.Core.Contracts.Oracle.Rman;

namespace Replay.Core.Contracts.Repositories.FileAbstraction
{
    /// <summary>
    /// Dictionary of string types.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "customMeta", ItemName = "item", KeyName = "name", ValueName = "value",
        Namespace = "http://contracts.example/management/api/2010/05")]
    [KnownType(typeof(VolumeImageHeader))]
    [KnownType(typeof(AgentAssociation))]
    [KnownType(typeof(VolumePhysicalDisksCollection))]
    [KnownType(typeof(StagingAreaFileMetadataCollection))]
    [KnownType(typeof(ShadowCopyFilesCollection))]
    [KnownType(typeof(EsxVolumeSnapshotMetadata))]
    [KnownType(typeof(HyperVVolumeSnapshotMetadata))]
    [KnownType(typeof(ExcludedFilesSettings))]
    [KnownType(typeof(ExcludedFilesExtentCollection))]
    [KnownType(typeof(OracleRmanBackupHeader))]
    [KnownType(typeof(HyperVVirtualMachineWmiSettingCollection))]
    [KnownType(typeof(VirtualMachineConfigurationFileCollection))]
    public class CustomMetadataDictionary : Dictionary<string, object>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomMetadataDictionary"/> class. 
        /// </summary>
        public CustomMetadataDictionary()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomMetadataDictionary"/> class. 
        /// </summary>
        /// <param name="info">The data needed to serialize.</param>
        /// <param name="context">The source and destination of a given serialized stream.</param>
        protected CustomMetadataDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Gets the value stored under the specified key.
        /// (This method helps avoiding having to cast the object)
        /// </summary>
        /// <typeparam name="T">Type of the return object.</typeparam>
        /// <param name="key">Dictionary key.</param>
        /// <returns>Returns the custom metadata type from the storage.</returns>
        public T GetValue<T>(string key)
        {
            // A missing key gives default(T): null for reference types, 0 or false for value
            // types, so absence and a stored default look the same.
            object customMetadata;
            if (this.TryGetValue(key, out customMetadata))
            {
                // A stored value of a different type throws InvalidCastException; a boxed value
                // type must be read back as exactly its own type, so an int cannot be read as
                // long.
                return (T)customMetadata;
            }

            return default(T);
        }
    }
}
