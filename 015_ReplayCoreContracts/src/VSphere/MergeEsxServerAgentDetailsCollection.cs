using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.ESXi;
using Replay.Common.Contracts.Virtualization.VSphereApi;
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a collection of ESX server agent merge details.
    /// </summary>
    [CollectionDataContract(Name = "mergeEsxServerAgentDetailsCollection", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class MergeEsxServerAgentDetailsCollection : Collection<MergeEsxServerAgentDetails>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeEsxServerAgentDetailsCollection"/> class.
        /// </summary>
        public MergeEsxServerAgentDetailsCollection()
        {
        }
    }
}
