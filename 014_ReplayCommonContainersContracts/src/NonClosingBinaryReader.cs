/*
 * BinaryReader that leaves its stream open on dispose unless it is constructed with
 * disposeUnderlying set to true.
 */
using System.IO;

namespace Replay.Common.Containers.Contracts
{
	public class NonClosingBinaryReader : BinaryReader
	{
		private readonly bool _disposeUnderlying;

		public NonClosingBinaryReader(Stream input) : base(input)
		{
			_disposeUnderlying = false;
		}

		public NonClosingBinaryReader(Stream input, bool disposeUnderlying = false) : base(input)
		{
			_disposeUnderlying = disposeUnderlying;
		}

		/// <summary>
		/// Base disposal closes the stream, so it runs only when the caller opted in.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(_disposeUnderlying)
			{
				base.Dispose(true);
			}
		}
	}
}
