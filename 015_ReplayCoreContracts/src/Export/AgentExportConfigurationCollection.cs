/*
 * Holds agent export configurations as a data-contract collection. The second constructor wraps
 * the caller's list rather than copying it, so changes through either one are seen by both.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Export
{
    [CollectionDataContract(Name = "agentsExportConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentExportConfigurationCollection : Collection<AgentExportConfiguration>
    {
        public AgentExportConfigurationCollection()
        {}

        public AgentExportConfigurationCollection(IList<AgentExportConfiguration> source)
            : base(source)
        {}
    }
}
