/*
 * Status of an asynchronous download: its state, a progress value held as a byte and a download
 * URL.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class DownloadAsyncResult
    {
        [DataMember]
        public FileDownloadStatus Status { get; set; }

        [DataMember]
        public byte ProgressPercentage { get; set; }

        [DataMember]
        public string DownloadUrl { get; set; }
    }
}
