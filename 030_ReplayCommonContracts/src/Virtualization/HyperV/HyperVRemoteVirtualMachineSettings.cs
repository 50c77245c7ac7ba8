namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System.Runtime.Serialization;

    /// <summary>
    /// This class represents settings of target virtual machine that is used while restore operation.
    /// </summary>
    [DataContract(Name = "hyperVRemoteVirtualMachineSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVRemoteVirtualMachineSettings
    {
        #region Public properties

        /// <summary>
        /// Virtual machine path.
        /// </summary>
        [DataMember(Name = "location")]
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        #endregion
    }
}
