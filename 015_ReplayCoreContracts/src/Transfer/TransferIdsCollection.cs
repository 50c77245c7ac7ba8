/*
 * Serializes a plain collection of Guids as a transferIds element with one transferId item each,
 * adding nothing beyond Collection<Guid>.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Transfer
{
    [Serializable]
    [CollectionDataContract(Name = "transferIds", ItemName = "transferId", Namespace = CoreContracts.ManagementApiNamespace)]
    public class TransferIdsCollection : Collection<Guid>
    {
    }
}
