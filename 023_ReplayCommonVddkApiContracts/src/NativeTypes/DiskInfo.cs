namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Native DiskInfo structure from /vixdiskapi/include/vixDiskLib.h.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public struct DiskInfo
    {
        public DiskGeometry BiosGeometry;

        public DiskGeometry PhysicalGeometry;

        public ulong Capacity;

        /// <summary>
        /// Adapter type.
        /// </summary>
        public AdapterType AdapterType;

        /// <summary>
        /// Number of links
        /// </summary>
        public int NumberOfLinks;

        /// <summary>
        /// Optional.  If present, this will be tried before trying to file parent.  This can help when the parent is not in the same directory as the
        /// child it is being opened with.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string ParentFileNameHint;
    }
}
