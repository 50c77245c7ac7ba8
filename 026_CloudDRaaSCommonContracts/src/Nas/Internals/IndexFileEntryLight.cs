using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Entry of a file index that holds only the record of a block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct IndexFileEntryLight
    {
        public NasRecordId RecordId;
    }
}
