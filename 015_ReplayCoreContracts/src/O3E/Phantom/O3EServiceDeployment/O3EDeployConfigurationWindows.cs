using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Storage;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// Contains configuration which is used during O3E Server deployment.
    /// </summary>
    [Serializable]
    [DataContract(Name = "o3ePhantomDeployConfigurationWindows", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EDeployConfigurationWindows : O3EDeployConfigurationBase
    {
        #region Properties

        /// <summary>Path to O3E Server installation.     </summary>
        /// <value>The installation path.</value>
        [DataMember(Name = "installPath")]
        public string InstallationDirectory { get; set; }

        /// <summary>Gets or sets the volumes.     </summary>
        /// <value>The volumes.</value>
        [DataMember(Name = "volumes")]
        public IEnumerable<MinimalVolumeInfoWindows> Volumes { get; set; }

        #endregion
    }
}
