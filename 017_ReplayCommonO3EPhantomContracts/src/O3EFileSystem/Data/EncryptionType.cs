/*
 * Encryption choices; the three E_ names alias None, Static and Internal.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    public enum EncryptionType
    {
        None,
        Static,
        Internal,
        E_ENCRYPTION_NONE = None,
        E_ENCRYPTION_AES256 = Static,
        E_ENCRYPTION_BF512 = Internal
    }
}
