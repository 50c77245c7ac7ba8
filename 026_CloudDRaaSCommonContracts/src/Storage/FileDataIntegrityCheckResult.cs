using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    /// <summary>
    /// State of an integrity check of one file: Finished is false while it runs.
    /// </summary>
    [DataContract]
    public class FileDataIntegrityCheckResult
    {
        [DataMember]
        public bool Finished { get; set; }
    }
}
