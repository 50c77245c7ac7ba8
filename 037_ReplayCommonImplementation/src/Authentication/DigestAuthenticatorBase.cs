using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Replay.Common.Implementation.Authentication
{
    /// <summary>
    /// Shared state and hashing for both ends of the digest exchange. Both peers must feed
    /// byte-identical input to ComputeHash for responses to match.
    /// </summary>
    public class DigestAuthenticatorBase
    {
        /// <summary>
        /// The number of octets in the nonce.
        /// </summary>
        protected const int NonceLength = 32;

        /// <summary>
        /// The hash algorithm used by this class.
        /// </summary>
        private HashAlgorithm _hashAlgorithm = MD5.Create();

        private string _realm;
        private string _userName;
        private string _password;
        private string _nonce;
        private string _opaque;


        // Hide constructor
        internal DigestAuthenticatorBase()
        {
            // This one hash instance is reused for every hash, so calls on one authenticator must
            // not overlap.
            _hashAlgorithm.Initialize();
        }

        /// <summary>
        /// Gets or sets the realm. A realm is an arbitrary text that corresponds to a specific user name and
        /// password service.
        /// </summary>
        protected internal string Realm
        {
            get
            {
                return _realm;
            }
            set
            {
                _realm = value;
            }
        }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        protected internal string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        protected internal string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// Gets or sets the nonce value.
        /// </summary>
        protected internal string Nonce
        {
            get
            {
                return _nonce;
            }
            set
            {
                _nonce = value;
            }
        }

        /// <summary>
        /// Gets or sets the opaque value.
        /// </summary>
        protected internal string Opaque
        {
            get
            {
                return _opaque;
            }
            set
            {
                _opaque = value;
            }
        }

        /// <summary>
        /// Computes the result of the authentication algorithm described in rfc 2617.
        /// </summary>
        protected string ComputeResponse(string nonce, string clientNonce, int nonceCounter,
            byte[] requestBuffer, int payloadStartOffset, int payloadLength)
        {
            //
            // H(H(user-name:realm:password):nonce:nonce-count:
            //        client-nonce:H(entity-body))
            //
            byte[] h1 = new byte[16];
            // Each buffer holds one 16-byte MD5 digest, and only the first 16 bytes of each result
            // are copied.
            byte[] hEntityBody = new byte[16];
            byte[] h2 = new byte[16];

            // H(user-name:realm:password)
            Array.Copy(ComputeHash(UserName, Realm, Password), h1, 16);
            // H(entity-body)
            Array.Copy(_hashAlgorithm.ComputeHash(requestBuffer, payloadStartOffset, payloadLength), hEntityBody, 16);

            // h1 and hEntityBody go in as raw bytes, not hex. nonceCounter goes in as the 4 bytes
            // BitConverter gives, so byte order follows the machine.
            Array.Copy(ComputeHash(h1, nonce, nonceCounter, clientNonce, hEntityBody), h2, 16);

            return ByteArrayToString(h2);
        }

        /// <summary>
        /// Compute the hash of a group of objects.  
        /// </summary>
        /// <param name="args">The objects that will be hashed together.  The valid types of this group of objects are
        /// byte[], string, and Int32.</param>
        /// <returns>The hash of all the arguments.</returns>
        /// <remarks>Each object/argument in this params array is separated by a ":" when hashed.</remarks>
        private byte[] ComputeHash(params object[] args)
        {
            // Arguments are joined with one ':' byte each, and the trailing ':' is dropped by
            // hashing Length - 1 bytes; ("a", "b") hashes "a:b". Strings are ASCII-encoded. A null
            // argument, or any type other than byte[], string or int, throws ArgumentException.
            string delimiter = ":";
            byte[] delimiterBytes = Encoding.ASCII.GetBytes(delimiter);
            
            using (MemoryStream ms = new MemoryStream())
            {
                foreach (object arg in args)
                {
                    if (arg == null)
                    {
                        throw new ArgumentException(AuthenticationLocalization.NullArgumentsAreNotSupported, "args");
                    }

                    byte[] argValueBytes = arg as byte[];
                    string argValueString = arg as string;
                    byte[] b;

                    if (argValueBytes != null)
                    {
                        b = argValueBytes;
                    }
                    else if (argValueString != null)
                    {
                        b = Encoding.ASCII.GetBytes(argValueString);
                    }
                    else if (arg is int)
                    {
                        b = BitConverter.GetBytes((int)arg);
                    }
                    else
                    {
                        throw new ArgumentException(AuthenticationLocalization.ArgumentTypesMustBeStringByteOrInt, "args");
                    }

                    ms.Write(b, 0, b.Length);
                    ms.WriteByte(delimiterBytes[0]);
                }

                // GetBuffer avoids a copy but can be longer than the data, so the explicit count
                // is required.
                return _hashAlgorithm.ComputeHash(ms.GetBuffer(), 0, (int)(ms.Length - 1));
            }
        }

        /// <summary>
        /// Converts an array of bytes that specify an MD5 hash to a string.  This is done 
        /// by calling .ToString("x") on each byte.
        /// </summary>
        private static string ByteArrayToString(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 2);

            // Bytes are written from last to first, two lowercase hex digits each, so { 0x01, 0xAB
            // } gives "ab01". The verifying side must use the same order.
            for (int i = data.Length - 1; i >= 0; i--)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0:x}{1:x}", (data[i] >> 4), (data[i] & 0xF));
            }

            return sb.ToString();
        }
    }
}
