/*
 * Parses a metadata byte array, and because it returns nothing, results go out only through
 * callbacks.
 */
using System;
using System.ComponentModel.Composition;

namespace Replay.Agent.Implementation.LVM
{
	public interface IPhysicalVolumeGroupMetadataParser
	{
		void ReadPhysicalVolumeGroupMetadata(Byte[] data);
	}
}
