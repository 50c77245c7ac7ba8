using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Dedupe key of one record: the MD5 and the SHA256 digests of its original data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct NasDedupeKey
    {
        public fixed byte MD5Key[16];

        public fixed byte SHA256Key[32];
    }
}
