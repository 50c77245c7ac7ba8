/*
 * Serializable byte counts, ids and error text for one upload, plus a percentage computed from the
 * counts.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    [DataContract]
    public class UploadProgressInfo
    {
        [DataMember]
        public Guid DownloadId { get; set; }

        [DataMember]
        public ulong BytesDone { get; set; }

        [DataMember]
        public ulong BytesTotal { get; set; }

        [DataMember]
        public string DownloadUri { get; set; }

        [DataMember]
        public string ExceptionMessage { get; set; }

        /// <summary>
        /// Gives 0 when either count is zero, which also avoids a division by zero. For example, 50
        /// of 200 bytes gives 100.0 / 200 * 50 = 25.
        /// </summary>
        public byte ProgressPercentage => BytesTotal == 0 || BytesDone == 0 ? (byte) 0 : (byte)(100.0 / BytesTotal * BytesDone);
    }
}
