using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Storage;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// Contains configuration which is used during O3E Server deployment.
    /// </summary>
    [Serializable]
    [DataContract(Name = "o3ePhantomDeployConfigurationLinux", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EDeployConfigurationLinux : O3EDeployConfigurationBase
    {
        #region Properties

        /// <summary>Iterator that returns all volumes information about machine which are to be added on Linux O3E Server.     </summary>
        /// <value>
        /// All target machine volumes.
        /// </value>
        [DataMember(Name = "volumes")]
        public IEnumerable<MinimalVolumeInfoLinux> Volumes { get; set; }

        #endregion

        #region Properties

        /// <summary>Iterator that returns distributive of target machine to be used for O3E Server installation       </summary>
        /// <value>
        /// Operating System Distributive.
        /// </value>
        [DataMember(Name = "distributive")]
        public Common.Contracts.Metadata.System.OperatingSystemFamily Distributive { get; set; }

        #endregion
    }
}
