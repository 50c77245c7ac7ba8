/*
 * Reports the result of an update check as a data contract, with the installed and available
 * versions, the time of the check, release notes and error text.
 */
using System.Runtime.Serialization;
using System.Diagnostics;
using System;
namespace Replay.Core.Contracts.AutomaticUpdate
{
    /// <summary>
    /// Some serialized names differ from the property names, for example ErrorMessage travels as
    /// "errorDetails", so clients must use the contract names.
    /// </summary>
    [DataContract(Namespace = Namespaces.Current, Name = "updateState")]
    [DebuggerDisplay("AvailableVersion = {AvailableVersion} ; HasUpdates = {HasUpdates}")]
    public class UpdateState
    {
        [DataMember(Name = "hasUpdates")]
        public bool HasUpdates { get; set; }

        [DataMember(Name = "currentVersion")]
        public Version CurrentVersion { get; set; }

        [DataMember(Name = "availableVersion")]
        public Version AvailableVersion { get; set; }

        [DataMember(Name = "lastCheck")]
        public DateTime LastCheck { get; set; }

        [DataMember(Name = "releaseNotes")]
        public string ReleaseNotes { get; set; }

        [DataMember(Name = "errorDetails")]
        public string ErrorMessage { get; set; }

        [DataMember(Name = "supportCurrentLocation")]
        public bool SupportCurrentLocation { get; set; }

        [DataMember(Name = "hasReplicationOntoOlderCores")]
        public bool HasReplicationOntoOlderCores { get; set; }
    }
}
