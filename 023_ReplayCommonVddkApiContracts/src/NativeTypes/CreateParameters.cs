namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native VixDiskLibCreateParams: the disk to create.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public struct CreateParameters
    {
        public DiskType DiskType;
        public AdapterType AdapterType;
        public HardwareVersion HardwareVersion;
        public ulong CapacityInSectors;
    }
}
