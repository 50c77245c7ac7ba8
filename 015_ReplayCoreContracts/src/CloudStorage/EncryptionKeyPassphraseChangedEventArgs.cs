/*
 * Event data carrying a changed encryption key passphrase, which is fixed at construction.
 */
using System;

namespace Replay.Core.Contracts.CloudStorage
{
	public class EncryptionKeyPassphraseChangedEventArgs : EventArgs
	{
		public EncryptionKeyPassphraseChangedEventArgs(string passphrase)
		{
			Passphrase = passphrase;
		}

		public string Passphrase { get; private set; }
	}
}
