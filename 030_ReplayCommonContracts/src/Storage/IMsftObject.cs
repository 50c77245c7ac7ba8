namespace Replay.Common.Contracts.Storage
{
    /// <summary>
    /// The common base of the wrappers over the storage management objects.
    /// </summary>
    public interface IMsftObject
    {
    }
}
