namespace Replay.Common.VddkApi.Contracts.NativeTypes
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// Native VixError: the result code of a VDDK call; zero is success.
    /// </summary>
    [GeneratedCode("NotActuallyGeneratedJustNeedToSuppressCodeAnalysis", "1.0.0.0")]
    public enum VixError
    {
        VIX_OK = 0,
    }
}
