namespace Replay.Core.Contracts.Transfer.Encryption
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Factory to create transfer encryption key
    /// </summary>
    public interface ITransferEncryptionKeyFactory
    {
        /// <summary>
        /// Creates encryption key
        /// </summary>
        /// <returns>Byte length encryption key</returns>
        Collection<byte> Create();
    }
}
