/*
 * Builds a repeating-key XOR codec from a key, or returns null for a null key, then traces the new
 * codec's id or "(none)".
 */
using System.Collections.Generic;
using System.Globalization;

using Replay.Common.Contracts.Encryption;
using Replay.Logging;

namespace Replay.Common.Implementation.Encryption
{
	public class CryptoCodecFactory : ICryptoCodecFactory
	{
		private readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

		public ICryptoCodec Create(IEnumerable<byte> key)
		{
			// A non-null but empty key still reaches XorCodec, whose constructor throws
			// ArgumentException.
			var codec = (key == null) ? null : new XorCodec(key);

			var strId = (codec == null) ? "(none)" : codec.Id.ToString(CultureInfo.InvariantCulture);

			_logger.Trace("Created a codec {0}", strId);

			return codec;
		}
	}
}
