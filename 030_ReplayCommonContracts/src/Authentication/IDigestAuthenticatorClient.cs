/*
 * Client half of digest authentication: Initialize takes the challenge values, then
 * GenerateResponse signs a payload slice.
 */
namespace Replay.Common.Contracts.Authentication
{
    public interface IDigestAuthenticatorClient
    {
        string ClientNonce { get; }

        void Initialize(string nonce, string realm, string opaque);

        string GenerateResponse(int nonceCounter, byte[] requestBuffer, int payloadStartOffset, int payloadLength);
    }
}
