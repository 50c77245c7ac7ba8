/*
 * Plain holder that groups a data file, a bitmap, a low-level configuration and record processing
 * pipeline parameters into one object.
 */
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.O3E.Phantom.SnapshotMetadata;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public class SnapshotIntegrityCheckerParameters
	{
		public IO3EDataFile DataFile { get; set; }
		public IBitmap Bitmap { get; set; }
		public O3ELowLevelConfiguration LowLevelConfiguration { get; set; }
		public O3ERecordProcessingPipelineParameters PipelineParameters { get; set; }
	}
}
