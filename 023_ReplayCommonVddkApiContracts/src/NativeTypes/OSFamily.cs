namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// Native OSFamily from /vixdiskapi/include/vixMntAPI.h.
    /// </summary>
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public enum OSFamily
    {
        VIXMNTAPI_NO_OS = 0,

        VIXMNTAPI_WINDOWS = 1,

        VIXMNTAPI_OTHER = 255
    }
}
