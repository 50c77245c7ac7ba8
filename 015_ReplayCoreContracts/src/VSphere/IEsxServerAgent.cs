namespace Replay.Core.Contracts.VSphere
{
    using Replay.Core.Contracts.Agents;

    /// <summary>
    /// ESX server agent interface.
    /// </summary>
    public interface IEsxServerAgent : IHypervisorAgent
    {
        /// <summary>
        /// Gets a value indicating whether is virtual center.
        /// </summary>
        bool IsVirtualCenter { get; }

        /// <summary>
        /// Gets the virtual machine agents.
        /// </summary>
        System.Collections.Generic.ICollection<IEsxVirtualMachineAgent> VirtualMachineAgents { get; }

        /// <summary>
        /// Adds the virtual machine agent.
        /// </summary>
        /// <param name="virtualMachineAgent">The virtual machine agent.</param>
        void AddVirtualMachineAgent(IEsxVirtualMachineAgent virtualMachineAgent);
    }
}
