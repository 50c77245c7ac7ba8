/*
 * Response contract with one page of machines plus an overall item count.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.AD
{
    [DataContract(Name = "getMachinesResponse", Namespace = Constants.ManagementRoot)]
    public class GetMachinesResponse
    {
        public GetMachinesResponse()
        {
            // Objects built with new start with an empty list; DataContractSerializer skips
            // constructors, so MachineInfos can be null after reading a payload that lacks it.
            MachineInfos = new MachineInfosCollection();
        }

        [DataMember(Name = "totalItemsCount")]
        public int TotalItemsCount { get; set; }

        [DataMember(Name = "machineInfos")]
        public MachineInfosCollection MachineInfos { get; set; }
    }
}
