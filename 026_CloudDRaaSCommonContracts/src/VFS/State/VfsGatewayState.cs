/*
 * Persisted gateway state linking a VfsHandle to a command id and a file system key.
 */
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.StatePersistence;

namespace Cloud.DRaaS.Common.Contracts.VFS.State
{
    [DataContract]
    public class VfsGatewayState: PersistedState
    {
        [DataMember]
        public VfsHandle Handle { get; set; }

        [DataMember]
        public string CommandId { get; set; }

        [DataMember]
        public string FileSystemKey { get; set; }

        /// <summary>
        /// Always returns FileSystemKey and ignores anything assigned, so the job id is the file
        /// system key.
        /// </summary>
        [DataMember]
        public override string JobId { get => FileSystemKey; set { } }
    }
}
