/*
 * Copies key bytes into a new list and keeps only the first 32; shorter input is kept without
 * padding.
 */
using System.Collections.Generic;
using System.Linq;
using Cloud.DRaaS.Common.Contracts.Nas;

namespace Cloud.DRaaS.Common.Contracts.Encryption
{
	public class EncryptionKey : IEncryptionKey
	{
		public const uint Aes256KeyLengthBytes = 32;

		public EncryptionKey(IEnumerable<byte> data)
		{
			Data = data.Take((int)Aes256KeyLengthBytes).ToList();
		}
		
		public IList<byte> Data { get; private set; }
	}
}
