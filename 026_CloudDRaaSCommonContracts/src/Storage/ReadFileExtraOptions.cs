using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class ReadFileExtraOptions
    {
        [DataMember]
        public bool IncludeRecordIds { get; set; }
    }
}
