namespace Replay.Common.Contracts.VirtualDiskDriver
{
    /// <summary>
    /// A volume image is already mounted writable, and a second writable mount of it was asked for.
    /// </summary>
    public class MultipleConcurrentWritableMountsException : ReplayException
    {
        public MultipleConcurrentWritableMountsException(string message)
            : base(message)
        {
        }
    }
}
