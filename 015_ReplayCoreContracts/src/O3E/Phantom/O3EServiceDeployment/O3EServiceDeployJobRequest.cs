using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// This request can be used to start O3E Server deployment
    /// </summary>
    [DataContract(Name = "o3ePhantomServiceDeployJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EServiceDeployJobRequest : ChildBackgroundJobRequest
    {
        #region Properties

        /// <summary>
        /// Gets or sets the deploy session id. This session id is generated during O3E Server destination preparation.
        /// </summary>
        /// <value>
        /// The session identifier.
        /// </value>
        [DataMember(Name = "deploySessionId")]
        public Guid DeploySessionId { get; set; }

        #endregion
    }
}
