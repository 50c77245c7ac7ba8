using System.Text;

namespace Replay.Common.Contracts.Encryption
{
    /// <summary>
    /// Base32 text (RFC 4648 alphabet, without padding).
    /// </summary>
    public static class Base32
    {
        private const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";

        public static string ToBase32String(byte[] data)
        {
            var result = new StringBuilder((data.Length * 8 + 4) / 5);
            int buffer = 0, bits = 0;
            foreach (var b in data)
            {
                buffer = (buffer << 8) | b;
                bits += 8;
                while (bits >= 5)
                {
                    bits -= 5;
                    result.Append(Alphabet[(buffer >> bits) & 31]);
                }
            }

            if (bits > 0)
            {
                result.Append(Alphabet[(buffer << (5 - bits)) & 31]);
            }

            return result.ToString();
        }
    }
}
