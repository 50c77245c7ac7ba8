/*
 * Data contract holding one unsigned 64-bit value named ScidItself, serialized as "scidItself".
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "remoteSnapshotFileScidInfo")]
    public class RemoteSnapshotFileScidInfo
    {
        [DataMember(Name = "scidItself")]
        public UInt64 ScidItself
        {
            get; set;
        }
    }
}
