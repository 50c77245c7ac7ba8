/*
 * Unlike the other URL requests, this one holds the volume image id as a plain string, alongside
 * the core id and a file name.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class GetFirstFileDownloadUrlRequest
    {
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public string VolumeImageId { get; set; }

        [DataMember]
        public string FileName { get; set; }
    }
}
