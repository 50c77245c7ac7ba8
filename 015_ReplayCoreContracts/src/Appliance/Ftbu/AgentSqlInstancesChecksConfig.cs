using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance.Ftbu
{
    /// <summary>
    /// Represents the configuration for different checks of SQL instances on protected machine - sql instances detection.
    /// </summary>
    [Serializable]
    [DataContract(Name = "agentSqlInstancesChecksConfig", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentSqlInstancesChecksConfig
    {
        /// <summary>
        /// Credentials used for these checks; may be null when none are supplied.
        /// </summary>
        [DataMember(Name = "agentSqlInstanceCredentialsCollection")]
        public AgentSqlInstanceCredentialsCollection AgentSqlInstanceCredentialsCollection { get; set; }
        
        /// <summary>
        /// The log truncation and attachability check switches are independent of each other.
        /// </summary>
        [DataMember(Name = "enableSqlLogTruncation")]
        public bool EnableSqlLogTruncation { get; set; }

        [DataMember(Name = "enableSqlAttachabilityCheck")]
        public bool EnableSqlAttachabilityCheck { get; set; }        
    }
}
