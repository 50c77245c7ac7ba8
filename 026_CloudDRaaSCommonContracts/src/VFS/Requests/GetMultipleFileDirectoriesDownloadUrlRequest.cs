/*
 * Id-addressed counterpart of GetBatchFileDirectoriesRequest: a core, a volume image, a directory
 * path and lists of file and directory names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class GetMultipleFileDirectoriesDownloadUrlRequest
    {
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public VolumeImageId VolumeImageId { get; set; }

        [DataMember]
        public string DirectoryPath { get; set; }

        /// <summary>
        /// Declared as IEnumerable, so the concrete collection that gets serialized is chosen by
        /// the caller.
        /// </summary>
        [DataMember]
        public IEnumerable<string> Files { get; set; }

        [DataMember]
        public IEnumerable<string> Directories { get; set; }
    }
}
