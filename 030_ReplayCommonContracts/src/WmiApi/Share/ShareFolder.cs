/*
 * Settable record of a shared folder: access mask, maximum-allowed settings, caption, description,
 * install date, name, path, status text and share type. No field is validated or derived from
 * another.
 */
using System;

namespace Replay.Common.Contracts.WmiApi.Share
{
    public class ShareFolder
    {
        public UInt32 AccessMask { get; set; }
        public Boolean AllowMaximum { get; set; }
        public String Caption { get; set; }
        public String Description { get; set; }
        public DateTime InstallDate { get; set; }
        public UInt32 MaximumAllowed { get; set; }
        public String Name { get; set; }
        public String Path { get; set; }
        public String Status { get; set; }
        public ShareType ShareType { get; set; }
    }
}
