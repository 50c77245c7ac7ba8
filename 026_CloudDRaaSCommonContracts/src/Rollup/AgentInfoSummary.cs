/*
 * Plain pair of Guids: a core identifier and the entry's own identifier.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;

    public class AgentInfoSummary
    {
        public Guid CoreId { get; set; }

        public Guid Id { get; set; }
    }
}
