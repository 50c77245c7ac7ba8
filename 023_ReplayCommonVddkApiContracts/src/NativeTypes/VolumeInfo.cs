namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native VixDiskLibVolumeInfo: a volume of a disk set and where it is mounted.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public struct VolumeInfo
    {
        public VolumeType VolumeType;
        [MarshalAs(UnmanagedType.I1)]
        public bool IsMounted;
        [MarshalAs(UnmanagedType.LPStr)]
        public string SymbolicLink;
    }
}
