namespace Replay.Common.Contracts.Logging
{
    /// <summary>
    /// How a logged call's parameters are written.
    /// </summary>
    public enum FormattingInstructionForLogging
    {
        Default,
        ExcludeParameters
    }
}
