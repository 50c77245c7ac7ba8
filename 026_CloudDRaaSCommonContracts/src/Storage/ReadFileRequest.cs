using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class ReadFileRequest
    {
        [DataMember]
        public FileHandleId FileHandleId { get; set; }

        [DataMember]
        public ulong Offset { get; set; }

        [DataMember]
        public uint Length { get; set; }

        [DataMember]
        public ReadFileExtraOptions Options { get; set; }
    }
}
