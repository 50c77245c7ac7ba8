using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Where the bytes of one record stand in a deduplicated stream; records with equal bytes share
    /// one offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DedupeBlockMetadata
    {
        public uint DedupedOffset;

        public uint Length;
    }
}
