/*
 * Persisted first-time setup state: start URL, configured flag, EULA and emergency-exit flags,
 * setup job status, mode and the last setup request. The configured flag lives in the string
 * FtbuConfiguredString, and the bool FtbuConfigured is only a view over it.
 */
using System;
using System.Runtime.Serialization;
using Replay.Reporting.Contracts;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Appliance.Ftbu
{    
    [DataContract(Name = "ftbuConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]    
    [Serializable]
    public class FtbuConfiguration
    {
        public FtbuConfiguration()
        {
            // Deserialization does not run this constructor, so the string can still end up null.
            FtbuConfiguredString = "false";
        }

        [DataMember(Name = "startUrl")]
        public string StartUrl { get; set; }

        [DataMember(Name = "ftbuConfigured")]
        [RegistrySerializerIgnore]
        public bool FtbuConfigured
        {
            get
            {
                // Case-insensitive match, so "TRUE" reads true, while null or RestoreModeValue
                // reads false.
                return string.Compare(FtbuConfiguredString, "true", StringComparison.OrdinalIgnoreCase) == 0;                
            }
            set
            {
                FtbuConfiguredString = value ? "true" : "false";
            }
        }

        /// <summary>
        /// When FtbuConfiguredString holds this value, FtbuConfigured still reports false.
        /// </summary>
        public const string RestoreModeValue = "FtbuConfiguredInRestoreMode";

        /// <summary>
        /// Both forms are DataMembers. On reading, "ftbuConfiguredString" sorts after
        /// "ftbuConfigured", so the string is set last and wins.
        /// </summary>
        [DataMember(Name = "ftbuConfiguredString")]
        [RegistrySerializerCustomLocation("LocalMachine", "SOFTWARE\\RalriDor\\Appliance", "FTBUConfigured")]        
        public string FtbuConfiguredString { get; set; }

        [DataMember(Name = "eulaAccepted")]
        public bool EulaAccepted { get; set; }
        
        [DataMember(Name = "emergencyExitFromFtbuIsRequired")]
        public bool EmergencyExitFromFtbuIsRequired { get; set; }

        [DataMember(Name = "setupJobStatus")]
        public JobStatus SetupJobStatus { get; set; }

        [DataMember(Name = "ftbuMode")]
        public FtbuMode FtbuMode { get; set; }

        [DataMember(Name = "basicFtbuSetupRequest")]
        public BasicFtbuSetupRequest BasicFtbuSetupRequest { get; set; }       
    }
}
