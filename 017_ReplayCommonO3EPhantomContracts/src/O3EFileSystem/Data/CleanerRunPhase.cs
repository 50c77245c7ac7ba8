namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.CodeDom.Compiler;

    [GeneratedCode("Manually", "N/A")]
    public enum CleanerRunPhase
    {
        BlPhase,
        SlPhase,
        NlPhase,
        PlPhase,
        ZlPhase,
        ClPhase,
        EncPhase,
        MaxPhase
    }
}
