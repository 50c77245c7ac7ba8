namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// Native HardwareVersion from /vixdiskapi/include/vixDiskLib.h.
    /// </summary>
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public enum HardwareVersion : ushort
    {
        /// <summary>
        /// VMware Workstation 4.0(x).  Original child redo format
        /// supporting default of 16GB disk size.
        /// </summary>
        Workstation4 = 3,

        /// <summary>
        /// VMware Workstation 5.0
        /// </summary>
        Workstation5 = 4,

        /// <summary>
        /// ESX3
        /// </summary>
        Esx3 = 4,

        /// <summary>
        /// VMware Workstation 6.x.  New child redo format
        /// supporting default/max 2TB disk size.
        /// </summary>
        Workstation6 = 6,

        /// <summary>
        /// VMware ESX 4.0.
        /// </summary>
        Esx4 = 7,

        /// <summary>
        /// VMware ESX 5.0.
        /// </summary>
        Esx5 = 8,

        /// <summary>
        /// VMware ESX 5.1.
        /// </summary>
        Esx51 = 9,

        /// <summary>
        /// VMware ESX 5.5.
        /// </summary>
        Esx55 = 10,

        /// <summary>
        /// Current hardware version.
        /// </summary>
        Current = Esx55
    }
}
