using Replay.Core.Contracts.Appliance.VirtualDiskContent.ContentParameters;

namespace Replay.Core.Contracts.Appliance.VirtualDiskContent
{
    /// <summary>
    /// A base class for InstallVirtualStandbyContentRequest and InstallDvmRepositoryContentRequest.
    /// Contains parameters needed to install virtual standby or DVM repository content onto virtual or physical storage.
    /// </summary>
    public class InstallContentRequestBase
    {
        /// <summary>
        /// Gets or sets the disk number on which to install the content
        /// </summary>
        public uint DiskNumber
        {
            // Identifies the target disk by its number; the content goes onto that disk.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the access path
        /// </summary>
        public string AccessPath
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the content parameters
        /// </summary>
        public VirtualDiskContentParameters ContentParameters
        {
            get;
            set;
        }

        public virtual bool AssignDriveLetter
        {
            get
            {
                // By default, installed content gets no drive letter; only subclasses that
                // override this get one.
                return false;
            }
        }
    }
}
