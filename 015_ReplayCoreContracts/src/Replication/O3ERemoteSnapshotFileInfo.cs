/*
 * Data contract that pairs a snapshot file's full path with an O3ESnapshotFileOpenInfo value, so
 * both are serialized together as one message.
 */
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Core.Contracts.Replication
{
    [DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "o3ERemoteSnapshotFileInfo")]
    public class O3ERemoteSnapshotFileInfo
    {
        [DataMember(Name = "fullPath")]
        public string FullPath
        {
            get;
            set;
        }

        [DataMember(Name = "openInfo")]
        public O3ESnapshotFileOpenInfo OpenInfo
        {
            get; set;
        }
    }
}
