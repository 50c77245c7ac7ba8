using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.AzureStorage;

namespace Cloud.DRaaS.Common.Contracts.VFS.State
{
    /// <summary>
    /// Persisted state of a single-file upload, kept so the upload can resume.
    /// </summary>
    [DataContract]
    public class FileUploadState
    {
        [DataMember]
        public ReadableEntry Entry { get; set; }

        /// <summary>
        /// This can be obtained from <see cref="IFileUploader.UploadToAppendBlob"/>
        /// </summary>
        [DataMember]
        public AzureStreamInfo StreamState { get; set; }
    }
}
