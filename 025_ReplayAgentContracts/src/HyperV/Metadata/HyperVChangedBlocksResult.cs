/*
 * Holds changed-block data: one bitmap for a volume and, for each protected file, a bitmap with
 * its own unit size, plus a separate unit size field.
 */
using System.Collections.Generic;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Agent.Contracts.HyperV.Metadata
{
	public class FileBitmapInfo
	{
		public FileBitmapInfo(IBitmap fileBitmap, ulong unitSize)
		{
			this.FileBitmap = fileBitmap;
			this.UnitSize = unitSize;
		}

		public IBitmap FileBitmap { get; set; }
		public ulong UnitSize { get; set; }
	}

	public class HyperVChangedBlocksResult
	{
		public HyperVChangedBlocksResult()
		{
			// Starts as an empty dictionary keyed by ProtectedFile, so lookups depend on how that
			// type defines equality.
			FilesBitmaps = new Dictionary<ProtectedFile, FileBitmapInfo>();
		}

		public IBitmap VolumeBitmap { get; set; }
		public IDictionary<ProtectedFile, FileBitmapInfo> FilesBitmaps { get; set; }
		public ulong FileBitmapsUnitSize { get; set; }
	}
}
