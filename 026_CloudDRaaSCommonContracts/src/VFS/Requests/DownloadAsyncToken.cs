/*
 * Token identifying an asynchronous download, together with the core and the volume image it is
 * tied to.
 */
using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class DownloadAsyncToken
    {
        [DataMember]
        public Guid Token { get; set; }

        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public VolumeImageId VolumeImageId { get; set; }
    }
}
