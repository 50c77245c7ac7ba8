using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    /// <summary>
    /// Result of a batch open started earlier; Response is set once Completed is true.
    /// </summary>
    [DataContract]
    public class OpenFilesResponseAsync
    {
        [DataMember]
        public bool Completed { get; set; }

        [DataMember]
        public OpenFilesResponse Response { get; set; }
    }
}
