/*
 * A serializable list of slave core Guids; ItemName makes each element appear as slaveCoreId.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
    [Serializable]
    [CollectionDataContract(Name = "slaveCoreIds", ItemName = "slaveCoreId", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class SlaveCoreIdsCollection : Collection<Guid> { }
}
