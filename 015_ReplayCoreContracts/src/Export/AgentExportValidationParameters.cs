/*
 * Pairs an agent id with a virtual machine location; it carries no serialization attributes.
 */
using System;
using Replay.Common.Contracts.Virtualization;

namespace Replay.Core.Contracts.Export
{
    public class AgentExportValidationParameters
    {
        public Guid AgentId { get; set; }
        public VirtualMachineLocation VirtualMachineLocation { get; set; }
    }
}
