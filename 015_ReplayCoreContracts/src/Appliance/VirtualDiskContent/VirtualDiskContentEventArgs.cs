using System;

namespace Replay.Core.Contracts.Appliance.VirtualDiskContent
{
    /// <summary>
    /// The event arguments for content operations progress updates
    /// </summary>
    public class VirtualDiskContentEventArgs : EventArgs
    {
        
        /// <summary>
        /// Gets or sets the current content operation (install or export) progress value
        /// </summary>
        public ulong CurrentProgress 
        { 
            // Progress is the ratio CurrentProgress / TotalProgress, e.g. 25 of 100 means a
            // quarter done; check TotalProgress for zero before dividing.
            get; 
            set; 
        }

        /// <summary>
        /// Gets or sets the total  content operation (install or export) progress value
        /// </summary>
        public ulong TotalProgress 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Gets or sets a string representing the phase of content operation
        /// </summary>
        public string Phase 
        { 
            // Free-text phase label sent with progress updates.
            get; 
            set; 
        }
    }
}
