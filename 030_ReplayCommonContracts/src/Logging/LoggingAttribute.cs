namespace Replay.Common.Contracts.Logging
{
    using System;

    /// <summary>
    /// Marks a client call: whether its calls are logged, and how their parameters are formatted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Class)]
    public sealed class LoggingAttribute : Attribute
    {
        public LoggingAttribute()
        {
            ProduceLogs = true;
        }

        public bool ProduceLogs { get; set; }

        public FormattingInstructionForLogging FormattingInstruction { get; set; }
    }
}
