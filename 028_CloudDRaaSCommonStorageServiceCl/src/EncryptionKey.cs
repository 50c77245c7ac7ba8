/*
 * Keeps at most the first 32 bytes of the given data as the key; shorter input is kept whole.
 */
using System.Collections.Generic;
using System.Linq;
using Cloud.DRaaS.Common.Contracts.Nas;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    internal class EncryptionKey : IEncryptionKey
    {
        private const uint Aes256KeyLengthBytes = 32;

        public EncryptionKey(IEnumerable<byte> data)
        {
            Data = data.Take((int) Aes256KeyLengthBytes).ToList();
        }

        public IList<byte> Data { get; private set; }
    }
}
