namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native DiskGeometry structure from /vixdiskapi/include/vixDiskLib.h.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public struct DiskGeometry
    {
        /// <summary>
        /// Number of cylinders
        /// </summary>
        public uint Cylinders;

        /// <summary>
        /// Number of heads
        /// </summary>
        public uint Heads;

        /// <summary>
        /// Number of sectors
        /// </summary>
        public uint Sectors;
    }
}
