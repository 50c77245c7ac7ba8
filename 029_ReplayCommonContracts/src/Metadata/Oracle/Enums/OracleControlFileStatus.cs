/*
 * Control file validity; zero is Valid, so unset values read Valid.
 */
namespace Replay.Common.Contracts.Metadata.Oracle.Enums
{
    public enum OracleControlFileStatus
    {
        Valid = 0,

        Invalid = 1
    }
}
