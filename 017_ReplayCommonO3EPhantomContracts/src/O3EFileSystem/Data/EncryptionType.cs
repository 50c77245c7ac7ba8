namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    /// <summary>
    /// Encryption mode of the storage.
    /// </summary>
    public enum EncryptionType
    {
        None,
        Static,
        Internal
    }
}
