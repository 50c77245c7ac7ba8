namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// Native AdapterType from /vixdiskapi/include/vixDiskLib.h.
    /// </summary>
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public enum AdapterType
    {
        /// <summary>
        /// Indicates the IDE adapter type.
        /// </summary>
        VIXDISKLIB_ADAPTER_IDE = 1,

        /// <summary>
        /// Indicates the BusLogic (SCSI) adapter type.
        /// </summary>
        VIXDISKLIB_ADAPTER_SCSI_BUSLOGIC = 2,

        /// <summary>
        /// Indicates the LSILogic (SCSI) adapter type.
        /// </summary>
        VIXDISKLIB_ADAPTER_SCSI_LSILOGIC = 3,

        /// <summary>
        /// The unknown adapter type.
        /// </summary>
        VIXDISKLIB_ADAPTER_UNKNOWN = 256
    }
}
