/*
 * Wraps only a block number in a byte-packed sequential layout, with no dedupe key.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Storage
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MissingBlockDescriptor
    {
        public BlockNumber BlockNumber;
    }
}
