namespace Replay.Common.Contracts.Virtualization.HyperV
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents response for request <see cref="Replay.Common.Contracts.Virtualization.HyperV.HyperVVirtualMachineRequest"/>.
    /// </summary>
    [DataContract(Name = "hyperVVirtualMachineResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVVirtualMachineResponse
    {
        #region Public properties

        /// <summary>
        /// Session id.
        /// </summary>
        [DataMember(Name = "sessionId")]
        public Guid SessionId { get; set; }

        /// <summary>
        /// Gets or sets remote virtual machine settings.
        /// </summary>
        [DataMember(Name = "RemoteVirtualMachineSettings")]
        public HyperVRemoteVirtualMachineSettings RemoteVirtualMachineSettings { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the virtual machine is newly created.
        /// </summary>
        [DataMember(Name = "newlyCreated")]
        public bool NewlyCreated { get; set; }

        #endregion
    }
}
