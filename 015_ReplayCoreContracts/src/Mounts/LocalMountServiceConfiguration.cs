using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Mounts
{
    /// <summary>
    /// Contains local mount service settings.
    /// </summary>
    [Serializable]
    [DataContract(Name = "localMountServiceConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class LocalMountServiceConfiguration
    {
        #region Constructors

        public LocalMountServiceConfiguration()
        {
            // Resolves under the machine-wide application data folder, for example
            // C:\ProgramData\RalriDor\MountPoints on a typical Windows install.
            MountPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                               "RalriDor", "MountPoints");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the mount path.
        /// </summary>
        [DataMember(Name = "mountPath")]
        public string MountPath { get; set; }

        #endregion
    }
}
