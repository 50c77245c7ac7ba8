using System;

namespace Replay.Common.Contracts.Encryption
{
    /// <summary>
    /// Encryptor class.
    /// </summary>
    public static class Encryptor
    {
        /// <summary>
        /// The password hash
        /// </summary>
        private const string PasswordHash = "PASSPHRASE_PLACEHOLDER";

        /// <summary>
        /// Tries the encrypt.
        /// </summary>
        /// <param name="inputText">The input text.</param>
        /// <param name="encryptedText">The encrypted text.</param>
        /// <param name="passphrase">The passphrase.</param>
        public static bool TryEncrypt(string inputText, out string encryptedText, string passphrase = PasswordHash)
        {
            // Null input gives null output and false, without calling the cipher.
            if (inputText == null)
            {
                encryptedText = null;
                return false;
            }

            try
            {
                // A null passphrase falls back to the default here. The optional default only
                // covers an omitted argument, not an explicit null.
                encryptedText = EncryptionActions.Encrypt(System.Text.Encoding.UTF8.GetBytes(inputText), passphrase ?? PasswordHash);
                return true;
            }
            catch (Exception)
            {
                // On failure the output is the input unchanged, so callers must check the return
                // value, not the text.
                encryptedText = inputText;
                return false;
            }
        }

        /// <summary>
        /// Tries the decrypt.
        /// </summary>
        /// <param name="encryptedText">The encrypted text.</param>
        /// <param name="decryptedText">The decrypted text.</param>
        /// <param name="passphrase">The passphrase.</param>
        public static bool TryDecrypt(string encryptedText, out string decryptedText, string passphrase = PasswordHash)
        {
            if (encryptedText == null)
            {
                decryptedText = null;
                return false;
            }

            try
            {
                decryptedText = System.Text.Encoding.UTF8.GetString(EncryptionActions.Decrypt(encryptedText, passphrase ?? PasswordHash));
                return true;
            }
            catch (Exception)
            {
                // A failed decryption, such as from a wrong passphrase or bad Base64, returns the
                // encrypted text itself.
                decryptedText = encryptedText;
                return false;
            }
        }
    }
}
