namespace Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver
{
    /// <summary>
    /// One mounted volume of a list reply.
    /// </summary>
    public class AAVDAgentMountsListResponseItemType
    {
        public string _volumeGuidName = string.Empty;

        public string _driveLetter = string.Empty;
    }
}
