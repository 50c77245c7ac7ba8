using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Represents the Hear Beat data to send to the agent
    /// </summary>
    [DataContract]
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "HeartBeat", Justification = "Unfortunately we have to preserve this spelling to avoid changes in the PhoneHome API for maintaining compatibility with older versions of cores.")]
    public class HeartBeatAgentResultData
    {
        /// <summary>
        /// Gets or sets the agent guid
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// Gets or sets the new agest guid
        /// </summary>
        [DataMember]
        public Guid? NewGuid { get; set; }

        /// <summary>
        /// Gets or sets the action
        /// </summary>
        [DataMember]
        public ActionEnum Action { get; set; }

        /// <summary>
        /// Gets or sets the state
        /// </summary>
        [DataMember]
        public StateEnum State { get; set; }

        /// <summary>
        /// Gets or sets the message
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the agent status
        /// </summary>
        [DataMember]
        public AgentStatusEnum AgentStatus { get; set; }

        /// <summary>
        /// Gets or sets the expiration date.
        /// </summary>
        [DataMember]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets a type of license.
        /// </summary>
        [DataMember]
        public LicenseTypeEnum LicenseType { get; set; }
    }
}
