namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    /// VMware virtual hardware version for export. 
    /// </summary>
    public enum VmwareVirtualHardwareVersion
    {
        /// <summary>
        /// Default version.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Virtual machine version 7.
        /// </summary>
        VirtualHardwareVersion7 = 7,

        /// <summary>
        /// Virtual machine version 8.
        /// </summary>
        VirtualHardwareVersion8 = 8,

        /// <summary>
        /// Virtual machine version 9.
        /// </summary>
        VirtualHardwareVersion9 = 9,

        /// <summary>
        /// Virtual machine version 10.
        /// </summary>
        VirtualHardwareVersion10 = 10,

        /// <summary>
        /// Virtual machine version 11.
        /// </summary>
        VirtualHardwareVersion11 = 11,

        /// <summary>
        /// Virtual machine version 12.
        /// </summary>
        VirtualHardwareVersion12 = 12,

        /// <summary>
        /// Virtual machine version 14.
        /// </summary>
        VirtualHardwareVersion14 = 14,

        /// <summary>
        /// Virtual machine version 16.
        /// </summary>
        VirtualHardwareVersion16 = 16
    }
}
