using System;
using System.Security.Cryptography;
using System.Threading;
using Replay.Common.Contracts.Authentication;
using Replay.Logging;

namespace Replay.Common.Implementation.Authentication
{
    /// <summary>
    /// Generates key data based authentication challenges.  Users of this class should
    /// exchange a shared secret before issuing any call on this class.
    /// </summary>
    public class DigestAuthenticatorServer : DigestAuthenticatorBase, IDigestAuthenticatorServer
    {
        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Lowest counter the next request may use. It starts at 0 and GenerateChallenge never
        /// resets it, so it carries across challenges.
        /// </summary>
        private int _nextClientNonceCounter;

        /// <summary>
        /// Initializes a new instance of the DigestAuthenticatorServer class.
        /// </summary>
        /// <param name="realm">Realm.</param>
        /// <param name="userName">User name.</param>
        /// <param name="password">Password.</param>
        public DigestAuthenticatorServer(string realm, string userName, string password)
        {
            this.Realm = realm;
            this.UserName = userName;
            this.Password = password;
        }

        /// <summary>
        /// Calculate values to include in the server response sent to the client.
        /// </summary>
        public void GenerateChallenge(out string realm, out string nonce, out string opaque)
        {
            // create a nonce of random values
            byte[] nonceBytes = new byte[NonceLength];
            // Each challenge replaces the stored nonce, so responses built for an earlier
            // challenge no longer match.
            using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
            {
                rand.GetBytes(nonceBytes);
            }

            this.Nonce = Convert.ToBase64String(nonceBytes);
            // Opaque is always empty, so the client must send back an empty string; null does not
            // match.
            this.Opaque = String.Empty;

            _logger.Trace("Generated digest auth challenge.  Nonce={0}, Opaque={1}", this.Nonce, this.Opaque);

            realm = this.Realm;
            nonce = this.Nonce;
            opaque = this.Opaque;
        }

        /// <summary>
        /// Authenticates a request.
        /// </summary>
        public bool AuthenticateRequest(string userName, string nonce, string opaque, string clientNonce,
            int nonceCounter, string response, byte[] requestBuffer, int payloadStartOffset, int payloadLength)
        {
            // The identity fields are checked before the hash is computed. Any mismatch is logged
            // and returns false.
            if (userName != this.UserName)
            {
                _logger.Error("Client sent user name '{0}', but expected user name value is '{1}'", userName, this.UserName);
                return false;
            }

            if (nonce != this.Nonce)
            {
                _logger.Error("Client sent nonce '{0}', but expected nonce value is '{1}'", nonce, this.Nonce);
                return false;
            }

            if (opaque != this.Opaque)
            {
                _logger.Error("Client sent opaque '{0}', but expected opaque value is '{1}'", opaque, this.Opaque);
                return false;
            }

            if (string.IsNullOrEmpty(clientNonce))
            {
                _logger.Error("Client sent empty client nonce");
                return false;
            }

            // Counters may skip ahead but not repeat: after 5 is accepted, the next must be 6 or
            // more.
            if (nonceCounter < _nextClientNonceCounter)
            {
                _logger.Error("Client sent nonce counter '{0}', but minimum next nonce counter value is '{1}'", nonceCounter, _nextClientNonceCounter);
                return false;
            }

            string ourResponse = this.ComputeResponse(nonce, clientNonce, nonceCounter, requestBuffer, payloadStartOffset, payloadLength);
            if (response != ourResponse)
            {
                _logger.Error("Client sent response '{0}', but it does not match the expected value", response);
                return false;
            }

            // The counter advances only after the response is checked, so a request with a wrong
            // response does not use up its counter value.
            Interlocked.Exchange(ref _nextClientNonceCounter, nonceCounter + 1);

            return true;
        }
    }
}
