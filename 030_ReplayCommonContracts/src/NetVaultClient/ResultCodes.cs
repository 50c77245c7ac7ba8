/*
 * Result codes with explicit values. Zero means no error or success, Unknown is 1, and every other
 * member is negative, from -32000 to -32700, and not declared in numeric order.
 */
namespace Replay.Common.Contracts.NetVaultClient
{
    public enum ResultCodes
    {
        NoneOrOk = 0,
        Unknown = 1,
        ErrorBadRpcVersion = -32000,
        ErrorNoObjects = -32001,
        ErrorBadMiniSession = -32002,
        ErrorMissingMiniSession = -32003,
        NoAuthentication = -32004,
        BadCredentials = -32005,
        ErrorParseError = -32700,
        ErrorInvalidRequest = -32600,
        ErrorMethodNotFound = -32601,
        ErrorInvalidParameters = -32602,
        ErrorInternalError = -32603,
        ErrorBadSessionCookie = -32605
    }
}
