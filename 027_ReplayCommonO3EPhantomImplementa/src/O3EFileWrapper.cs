/*
 * Holds an IO3EFile and disposes it only if constructed with hasToBeDisposed true, then clears
 * File so a second Dispose does nothing.
 */
using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Common.O3E.Phantom.Implementation
{
	public sealed class O3EFileWrapper : IO3EFileWrapper
	{
		private readonly bool _hasToBeDisposed;

		public O3EFileWrapper(IO3EFile file, bool hasToBeDisposed)
		{
			_hasToBeDisposed = hasToBeDisposed;

			File = file;
		}

		public IO3EFile File
		{
			get;
			private set;
		}

		public void Dispose()
		{
			if (File != null && _hasToBeDisposed)
			{
				File.Dispose();
				File = null;
			}
		}
	}
}
