/*
 * Self backup request listing volumes and a snapshot base directory.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
    /// <summary>
    /// Used for self backup
    /// </summary>
    [DataContract]
    public class TransferRequestSelfBackup
    {
        /// <summary>
        /// Volumes starts empty only for objects built in code, because deserialization skips this
        /// constructor.
        /// </summary>
        public TransferRequestSelfBackup()
        {
            Volumes = new VolumeNameCollection();
        }

        [DataMember]
        public VolumeNameCollection Volumes { get; set; }

        [DataMember]
        public string SnapshotBaseDirectory { get; set; }
    }
}
