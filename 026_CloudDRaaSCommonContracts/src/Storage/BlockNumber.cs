using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    /// <summary>
    /// A block of a file: its absolute byte offset and its index within the request that names it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BlockNumber
    {
        public ulong AbsoluteOffset;

        public uint RelativeOffset;
    }
}
