/*
 * Writes a cloud snapshot file, and Close chooses whether changes are committed.
 */
using System;

namespace Replay.Agent.Implementation.Transfer.Cloud
{
	public interface ICloudSnapshotFileWriter : IDisposable
	{
		void CreateFile();
		void Write(Byte[] data, UInt64 offset, UInt32 length);
		void Close(Boolean commitChanges);
	}
}
