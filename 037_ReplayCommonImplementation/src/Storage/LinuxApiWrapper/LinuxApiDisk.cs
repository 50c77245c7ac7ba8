/*
 * Represents one Linux disk on top of DiskInfoBase, which does all information collection; it adds
 * a settable dynamic flag that starts false and lets callers assign the disk's Id.
 */
using System;
using Replay.Common.Implementation.Storage;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Implementation.Storage.LinuxApiWrapper
{
    public class LinuxApiDisk : DiskInfoBase, ILinuxApiDisk
    {
        private bool _isDynamic;
        public LinuxApiDisk(string deviceName, IWin32 win32)
            : base(deviceName, win32)
        {
            _isDynamic = false;
        }

        protected override void CollectDiskInformation()
        {            
            base.CollectDiskInformation();
        }

        public override bool IsDynamic
        {
            get
            {
                return _isDynamic;
            }
            set
            {
                _isDynamic = value;
            }
        }

        /// <summary>
        /// Gives outside code write access to the Id held by the base class.
        /// </summary>
        public void SetId(Guid id)
        {
            this.Id = id;
        }
    }
}
