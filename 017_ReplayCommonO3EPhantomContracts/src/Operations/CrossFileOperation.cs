namespace Replay.Common.O3E.Phantom.Contracts.Operations
{
    /// <summary>
    /// An operation over a range of a file that goes into another file.
    /// </summary>
    public abstract class CrossFileOperation : InputOutputOperation, ICrossFileOperation
    {
        public string TargetFile { get; set; }

        public ulong TargetScid { get; set; }
    }
}
