/*
 * BinaryWriter whose Dispose skips base disposal, leaving the wrapped stream open.
 */
using System.IO;

namespace Replay.Common.Containers.Contracts
{
	public class NonClosingBinaryWriter : BinaryWriter
	{
		public NonClosingBinaryWriter(Stream output) : base(output) { }

		protected override void Dispose(bool disposing) { }
	}
}
