using System;

namespace Replay.Core.Contracts.Appliance.VirtualDiskContent
{
    /// <summary>
    /// The result of the content operation
    /// </summary>
    public sealed class VirtualDiskContentActionResult
    {
        /// <summary>
        /// Gets or set the result type
        /// </summary>
        public VirtualDiskContentActionResultType ResultType
        {
            // Not a data contract; this result is used in process, so it can hold a live
            // Exception.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the exception in case the operation has failed
        /// </summary>
        public Exception ErrorException
        { 
            // Set only when the operation failed; callers read it according to ResultType.
            get;
            set; 
        }
    }
}
