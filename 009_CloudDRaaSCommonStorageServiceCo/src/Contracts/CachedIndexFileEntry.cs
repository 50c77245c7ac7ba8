using System.Runtime.InteropServices;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;

namespace Cloud.DRaaS.Common.StorageService.Common.Contracts
{
    /// <summary>
    /// Index entry of a block kept in the index cache, with the offset of the block it stands for.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CachedIndexFileEntry
    {
        public ulong Offset;

        public IndexFileEntry Entry;
    }
}
