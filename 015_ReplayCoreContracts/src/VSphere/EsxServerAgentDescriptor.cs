using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents ESX server agent info
    /// </summary>
    public class EsxServerAgentDescriptor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EsxServerAgentDescriptor" /> class.
        /// </summary>
        public EsxServerAgentDescriptor()
        {
            // This descriptor has no serialization attributes. Both collections are created here,
            // and their setters are private.
            VirtualMachineAgents = new Collection<EsxVirtualMachineAgentDescriptor>();
            // Starts empty, so a server agent with no auto-protected objects still reads as an
            // empty collection rather than null.
            AutoProtectedObjects = new EsxAutoProtectedObjectsCollection();
        }

        /// <summary>
        /// Gets or sets agent ID
        /// </summary>
        public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets host name
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the host is administrated by vCenter.
        /// </summary>
        public bool IsVirtualCenter { get; set; }

        /// <summary>
        /// Gets collection of Esx virtual machine agents
        /// </summary>
        public ICollection<EsxVirtualMachineAgentDescriptor> VirtualMachineAgents { get; private set; }

        /// <summary>
        /// Gets a collection of auto-protected objects
        /// </summary>
        public EsxAutoProtectedObjectsCollection AutoProtectedObjects { get; private set; }
    }
}
