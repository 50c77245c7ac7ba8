namespace Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver
{
    /// <summary>
    /// The header of a received command: the whole command length and the command code.
    /// </summary>
    public class AAVDAgentCommandHeader
    {
        public ulong length;

        public ushort cmd;
    }
}
