using System;

namespace Replay.Common.Implementation.Storage.LinuxApiWrapper
{
    public interface ILinuxApiDisk : IDiskInfo
    {
        /// <summary>
        /// Sets the disk identifier.
        /// </summary>
        void SetId(Guid id);
    }
}
