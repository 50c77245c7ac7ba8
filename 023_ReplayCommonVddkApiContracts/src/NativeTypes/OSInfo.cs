namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Native OSInfo from /vixdiskapi/include/vixMntAPI.h.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public struct OSInfo
    {
        /// <summary>
        /// The OS Type.
        /// </summary>
        public OSFamily Family;

        /// <summary>
        /// The major revision number.
        /// </summary>
        public uint MajorVersion;

        /// <summary>
        /// The minor revision number.
        /// </summary>
        public uint MinorVersion;

        /// <summary>
        /// A value indicating whether the OS is 64 bit.
        /// </summary>
        public bool OsIs64Bit;

        /// <summary>
        /// The OS vendor.
        /// </summary>
        public string Vendor;

        /// <summary>
        /// The OS edition.
        /// </summary>
        public string Edition;

        /// <summary>
        /// The OS's folder path.
        /// </summary>
        public string OSFolder;
    }
}
