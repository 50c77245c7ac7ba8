namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// Native VixDiskLibVolumeType.
    /// </summary>
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public enum VolumeType
    {
        VIXDISKLIB_VOLUME_UNKNOWN = 0,
        VIXDISKLIB_VOLUME_BASIC_PARTITION = 1,
        VIXDISKLIB_VOLUME_GPT_PARTITION = 2,
        VIXDISKLIB_VOLUME_DYNAMIC_DISK = 3,
        VIXDISKLIB_VOLUME_LVM_VOLUME = 4,
    }
}
