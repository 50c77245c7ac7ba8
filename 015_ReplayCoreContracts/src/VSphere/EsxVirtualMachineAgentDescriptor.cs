using System;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents virtual machine agent info
    /// </summary>
    public class EsxVirtualMachineAgentDescriptor
    {
        /// <summary>
        /// Gets or sets agent ID
        /// </summary>
        public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets host URI
        /// </summary>
        public Uri HostUri { get; set; }
    }
}
