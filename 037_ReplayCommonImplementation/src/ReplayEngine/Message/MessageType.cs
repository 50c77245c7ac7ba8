/*
 * Numbers the replay message kinds, and every value except None runs consecutively from 1200 to
 * 1207.
 */
namespace Replay.Common.Implementation.ReplayEngine.Message
{
    /// <summary>
    /// Replay message types
    /// </summary>
    public enum MessageType
    {
        None = 0,
        MountVolume = 1200,
        ReadData = 1201,
        UnmountVolume = 1202,
        BaseRollup = 1203,
        IncrementalRollup = 1204,
        WriteData = 1205,
        SendModifiedBlocks = 1206,
        ReadFileSystemMetadata = 1207
    } ;
}
