/*
 * Common shape of command requests: a string command id, a core, the agents involved and an
 * optional preferred node.
 */
using System;
using System.Collections.Generic;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
    public interface ICommandRequest
    {
        string CommandId { get; }

        Guid CoreId { get; }

        IEnumerable<Guid> AgentIds { get; }

        int? PreferredNodeNumber { get; }
    }
}
