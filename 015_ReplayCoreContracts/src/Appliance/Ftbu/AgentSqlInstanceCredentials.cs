using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Sql;

namespace Replay.Core.Contracts.Appliance.Ftbu
{
    /// <summary>
    /// Represents SQL instance credentials for a protected machine.
    /// </summary>
    [Serializable]
    [DataContract(Name = "agentSqlInstanceCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentSqlInstanceCredentials
    {
        /// <summary>
        /// Identifies the protected machine that these SQL credentials belong to.
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        /// <summary>
        /// The credentials for one SQL instance on that host; use the collection type to give
        /// several entries.
        /// </summary>
        [DataMember(Name = "sqlInstanceCredentials")]
        public InstanceCredentials SqlInstanceCredentials { get; set; }
    }

    /// <summary>
    /// Represents a list of SQL instance credentials that can be used to access SQL databases instances on protected machine. 
    /// </summary>
    [CollectionDataContract(Name = "agentSqlInstanceCredentialsCollection", ItemName = "agentSqlInstanceCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentSqlInstanceCredentialsCollection : Collection<AgentSqlInstanceCredentials>
    {
    }
}
