/*
 * Pairs a block number with its dedupe key in a sequential layout packed to single bytes, with no
 * padding.
 */
using System.Diagnostics.CodeAnalysis;
using  System.Runtime.InteropServices;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BlockDescriptor
    {
        public BlockNumber Number;
        public NasDedupeKey DedupeKey;
    }
}
