using System.Runtime.InteropServices;

namespace Cloud.DRaaS.Common.Contracts.Nas.Internals
{
    /// <summary>
    /// Identifier of a record stored by the NAS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NasRecordId
    {
        public ulong Id;
    }
}
