/*
 * Agent configuration record holding timeouts, a dirty shutdown flag, OS version text, switches
 * for metadata collection and performance logging, and the base folder for mount points. The
 * constructor supplies the defaults.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Settings
{
    [Serializable]
    [DataContract(Name = "agentSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentSettings
    {
        /// <summary>
        /// These defaults apply only when the object is built in code. Data contract and binary
        /// deserialization skip constructors, so a member missing from the payload stays false,
        /// zero or null instead of taking the value set here.
        /// </summary>
        public AgentSettings()
        {
            ShutdownTimeout = new TimeSpan(0, 1, 0);
            RequestTimeOnServiceStart = new TimeSpan(0, 2, 0);
            DirtyShutdown = false;
            EnableWinApiServiceMetadata = true;
            DisablePerformanceLogging = true;
            // Mount points default to a fixed subfolder of the machine-wide application data
            // folder, resolved on whichever machine runs this constructor.
            BaseMountPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RalriDor", "MountPoints");
        }

        [DataMember(Name = "shutdownTimeout")]
        public TimeSpan ShutdownTimeout { get; set; }

        [DataMember(Name = "requestTimeOnServiceStart")]
        public TimeSpan RequestTimeOnServiceStart { get; set; }

        [DataMember(Name = "dirtyShutdown")]
        public bool DirtyShutdown { get; set; }

        [DataMember(Name = "osVersion")]
        public string OSVersion { get; set; }

        [DataMember(Name = "enableWinApiServiceMetadata", EmitDefaultValue = true)]
        public bool EnableWinApiServiceMetadata { get; set; }

        [DataMember(Name = "disablePerformanceLogging", EmitDefaultValue = true)]
        public bool DisablePerformanceLogging { get; set; }

        [DataMember(Name = "disableSqlMetadata")]
        public bool DisableSqlMetadata { get; set; }

        [DataMember(Name = "disableExchangeMetadata")]
        public bool DisableExchangeMetadata { get; set; }

        [DataMember(Name = "disableOracleMetadata")]
        public bool DisableOracleMetadata { get; set; }

        [DataMember(Name = "baseMountPath")]
        public string BaseMountPath { get; set; }
    }
}
