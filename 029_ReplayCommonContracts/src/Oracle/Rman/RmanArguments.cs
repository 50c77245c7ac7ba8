/*
 * Base data contract for RMAN operation arguments, carrying the instance credentials and the SBT
 * library path.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Oracle;

namespace Replay.Common.Contracts.Oracle.Rman
{
    /// <summary>
    /// KnownType registers all six RmanArguments subclasses in this namespace, so any of them can
    /// be sent where RmanArguments is declared. A new subclass needs its own entry here.
    /// </summary>
    [Serializable]
    [DataContract(Name = "rmanArguments", Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType(typeof(RmanBackupArguments))]
    [KnownType(typeof(CatalogRmanBackupsParameters))]
    [KnownType(typeof(RecoverOracleDatabaseParameters))]
    [KnownType(typeof(RestoreArchiveLogsParameters))]
    [KnownType(typeof(RestoreControlFileParameters))]
    [KnownType(typeof(RestoreDataFilesParameters))]
    public class RmanArguments
    {
        [DataMember(Name = "instanceCredentials")]
        public InstanceCredentials InstanceCredentials { get; set; }

        /// <summary>
        /// The property is serialized as "oraSbtLibraryPath".
        /// </summary>
        [DataMember(Name = "oraSbtLibraryPath")]
        public string SbtLibraryPath { get; set; }
    }
}
