using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [DataContract]
    public class CloseModifyingFileRequest : CloseFileRequestBase
    {
    }
}
