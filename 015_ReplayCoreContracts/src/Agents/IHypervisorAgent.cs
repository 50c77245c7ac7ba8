using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the Hyper-V agent. It is an Agent which contains virtual machine Agents.
    /// </summary>
    public interface IHypervisorAgent : IProtectedAgent
    {
        /// <summary>
        /// Gets collection of inner virtual machine Agents of hypervisor.
        /// </summary>
        ICollection<Guid> VirtualMachineAgentIds { get; }
        
        /// <summary>
        /// Finds Agents in <see cref="AgentsProvider"/> that qualify to be associated with the Hyper-V Agent.
        /// </summary>
        IEnumerable<IProtectedAgent> FindAgentsForAssociation();

        /// <summary>
        /// Checks whether hypervisor contains given Agent in it's collection
        /// </summary>
        /// <param name="agent">Agent to find.</param>
        /// <returns>True if Agent is found and false otherwise.</returns>
        bool ContainsAgent(IAgent agent);

        /// <summary>
        /// Dissociates all Agents
        /// </summary>
        void DissociateAllAgents();
    }
}
