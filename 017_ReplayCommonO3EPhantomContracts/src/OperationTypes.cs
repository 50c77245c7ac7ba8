/*
 * Operation kinds as single bits, so a mask can hold several, for example Read | Write = 6.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;

    [Flags]
    public enum OperationTypes
    {
        None                        = 0,
        /// <summary>
        /// All is its own bit, value 1, not the union of the other members, so a mask holding only
        /// Read does not include All.
        /// </summary>
        All                         = 1 << 0,
        Read                        = 1 << 1,
        Write                       = 1 << 2,
        Open                        = 1 << 3,
        Close                       = 1 << 4,
        Replicate                   = 1 << 5,
        Resize                      = 1 << 6,
        Merge                       = 1 << 7,
        Flush                       = 1 << 8,
        Delete                      = 1 << 9,
        DataProcessing              = 1 << 10,
        Custom                      = 1 << 11,
        Create                      = 1 << 12,
        GetSize                     = 1 << 13,
        CreateSnapshot              = 1 << 14,
        OpenSnapshot                = 1 << 15,
        CreateWritable              = 1 << 16,
        OpenWritable                = 1 << 17,
        CreateAfterRollback         = 1 << 18,
        DeleteSnapshots             = 1 << 19,
        FlushSnapshot               = 1 << 20,
        OpenChangeSet               = 1 << 21,
        GetChanges                  = 1 << 22,
        CloseChangeSet              = 1 << 23,
        /// <summary>
        /// Highest bit in use, 1 &lt;&lt; 24 = 16777216, well within int.
        /// </summary>
        OpenForReplication          = 1 << 24,
    }
}
