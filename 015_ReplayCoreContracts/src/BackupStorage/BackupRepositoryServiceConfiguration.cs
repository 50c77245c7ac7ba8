/*
 * Settings for the backup repository service.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BackupStorage
{
    [Serializable]
    [DataContract(Name = "backupRepositoryServiceConfiguration", Namespace = ReplayConstants.DataContractNamespace)]
    public class BackupRepositoryServiceConfiguration
    {
        public BackupRepositoryServiceConfiguration()
        {
            // The reader/writer cache is off by default, and processing is limited to one thread.
            UseCacheForBackupReaderWriter = false;
            MaxProcessTreads = 1;
        }

        /// <summary>
        /// The wire name "useCacheForBackupReader" differs from the property name.
        /// </summary>
        [DataMember(Name = "useCacheForBackupReader")]
        public bool UseCacheForBackupReaderWriter { get; set; }

        [DataMember(Name = "maxProcessTreads")]
        public uint MaxProcessTreads { get; set; }
    }
}
