using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// This request can be used to start O3E Server upgrade
    /// </summary>
    [DataContract(Name = "o3ePhantomServiceUpgradeJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EServiceUpgradeJobRequest : BackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets the deploy session id. This session id is generated during O3E Server destination preparation.
        /// </summary>
        /// <value>
        /// The session identifier.
        /// </value>
        [DataMember(Name = "deploySessionId")]
        public Guid DeploySessionId { get; set; }

        /// <summary>
        /// Gets or sets the server id of the deployed O3E Server.
        /// </summary>
        /// <value>
        /// The server identifier.
        /// </value>
        [DataMember(Name = "serverId")]
        public Guid ServerId { get; set; }

        /// <summary>
        /// Gets or sets the server host of the deployed O3E Server.
        /// </summary>
        /// <value>
        /// The name of the server host.
        /// </value>
        [DataMember(Name = "serverHost")]
        public string ServerHost { get; set; }
    }
}
