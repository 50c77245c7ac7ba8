/*
 * Server half of digest authentication. GenerateChallenge yields the realm, nonce and opaque
 * values, and AuthenticateRequest checks a response against the payload slice.
 */
namespace Replay.Common.Contracts.Authentication
{
    public interface IDigestAuthenticatorServer
    {
        void GenerateChallenge(out string realm, out string nonce, out string opaque);

        bool AuthenticateRequest(string userName, string nonce, string opaque, string clientNonce, int nonceCounter, string response, byte[] requestBuffer, int payloadStartOffset, int payloadLength);
    }
}
