using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents rollback concurrency configuration settings.
    /// </summary>
    [Serializable]
    [DataContract(Name = "esxRollbackConcurrencyConfiguration", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EsxRollbackConcurrencyConfiguration 
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EsxRollbackConcurrencyConfiguration"/> class.
        /// </summary>
        public EsxRollbackConcurrencyConfiguration()
        {
            // The default is 32 rollback handlers.
            MaxCollectionsCapacity = 32;
            // The default is 2 SAN readers on one volume at the same time.
            MaxMountReaders = 2;
            // The default is 4 SAN disk writers on one volume at the same time.
            MaxDiskWriters = 4;
        }

        /// <summary>
        /// Gets or sets maximum capacity of the collection of rollback handlers.
        /// </summary>
        [DataMember(Name = "maxCollectionsCapacity")]
        public uint MaxCollectionsCapacity { get; set; }

        /// <summary>
        /// Gets or sets maximal number of reader threads using SAN transport which may read same volume in the same time
        /// </summary>
        [DataMember(Name = "maxMountReaders")]
        public uint MaxMountReaders { get; set; }

        /// <summary>
        /// Gets or sets maximal number of disk writers, which can handle one volume in the same time when such volume
        /// is writing to HDD corpus by using SAN transport.
        /// </summary>
        [DataMember(Name = "maxDiskWriters")]
        public uint MaxDiskWriters { get; set; }
    }
}
