/*
 * A placeholder IDriverVolume for volumes with no driver support: it reports itself as not
 * enabled, not clean and without an ID, and nearly every other member throws. Callers can
 * therefore test HasId or IsEnabled first and skip the throwing members. Dispose does nothing, so
 * the object can be used in a using block like a real driver volume.
 */
using Replay.Common.Contracts.Drivers;
using Replay.Common.Contracts.Metadata.Storage;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Replay.Agent.Implementation.Drivers
{
    public class RawDriverVolume : IDriverVolume
    {

        #region IDriverVolume Members

        /// <summary>
        /// Always false, so callers that check this skip Enable, Disable and the log members.
        /// </summary>
        public bool IsEnabled
        {
            get { return false; }
        }

        public bool IsClean
        {
            get { return false; }
        }

        public bool HasId
        {
            get { return false; }
        }

        /// <summary>
        /// Throws because HasId reports false; reading Id without that check ends in
        /// NotSupportedException.
        /// </summary>
        public Guid Id
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Like the other two epoch properties, this throws, since no driver metadata exists to
        /// read.
        /// </summary>
        public uint EpochNumber
        {
            get { throw new NotSupportedException(); }
        }

        public uint PreviousEpochNumber
        {
            get { throw new NotSupportedException(); }
        }

        public uint RestoredEpochNumber
        {
            get { throw new NotSupportedException(); }
        }

        public void Enable()
        {
            throw new NotSupportedException();
        }

        public void Enable(uint newEpochNumber, bool generateNewGuid)
        {
            throw new NotSupportedException();
        }

        public void Disable()
        {
            throw new NotSupportedException();
        }

        public void DeleteLogsAndMarkClean()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No change tracking exists, so the cancellation token is ignored and the call throws
        /// before any work.
        /// </summary>
        public Replay.Common.Containers.Contracts.Collections.IBitmap GetChangedBlocks(CancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        public Replay.Common.Containers.Contracts.Collections.IBitmap GetAllocatedBlocks()
        {
            throw new NotSupportedException();
        }

        public void ChangeDriverMetadata(uint? newEpochNumber, uint? previousEpochNumber, uint? restoredEpochNumber, string logFilePath)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<string> EnumerateChangeLogFiles()
        {
            throw new NotSupportedException();
        }

		/// <summary>
		/// Throws NotImplementedException rather than NotSupportedException, so a caller that only
		/// catches NotSupportedException will not catch this one.
		/// </summary>
		public IDictionary<string, ulong> EnumerateChangeLogFilesSizes()
		{
            throw new NotImplementedException();
		}

        public DriverVolumeMetadata GetDriverVolumeMetadata()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// No resources are held, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
