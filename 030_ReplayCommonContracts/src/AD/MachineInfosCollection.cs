/*
 * Serializable list of MachineInfo items, emitted under the collection contract name "machines".
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Common.Contracts.AD
{
    [CollectionDataContract(Name = "machines", Namespace = Constants.ManagementRoot)]
    public class MachineInfosCollection : Collection<MachineInfo>
    {
        public MachineInfosCollection()
        {
        }

        public MachineInfosCollection(IEnumerable<MachineInfo> machines)
        {
            // Fills the new collection from the given sequence through the AddRange helper from
            // CollectionAlgorithms.
            this.AddRange(machines);
        }
    }
}
