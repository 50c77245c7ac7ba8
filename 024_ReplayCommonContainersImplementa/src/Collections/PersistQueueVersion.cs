using System;

namespace Replay.Common.Containers.Implementation.Collections {
  /// <summary>
  /// This mirrors the first two fields of PersistentQueueHeaderWithVersion, so the signature and
  /// version can be read from a file of any version.
  /// </summary>
  internal struct PersistQueueVersion {
    /// <summary>
    ///     Queue storage signature. Used by converter from old versions.
    /// </summary>
    public uint Signature;

    /// <summary>
    ///     Queue storage version. Used by converter from old versions.
    /// </summary>
    public uint Version;

    public bool IsCorrectSignature() {
      return Signature == PersistentQueueHeaderWithVersion.QueueHeaderSignature;
    }
  }
}
