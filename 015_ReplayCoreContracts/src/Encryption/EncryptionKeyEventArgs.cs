using System;

namespace Replay.Core.Contracts.Encryption
{
	/// <summary>
	/// Encryption key arguments for passphrase event.
	/// </summary>
	public class EncryptionKeyEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets id of encryption key.
		/// </summary>
		public string KeyId { get; set; }
	}
}
