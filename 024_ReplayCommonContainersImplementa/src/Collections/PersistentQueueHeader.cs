/*
 * Defines the fixed-layout headers stored at the front of a persistent queue's storage, each with
 * field-by-field value equality and matching operators. The versioned header puts a signature and
 * a version packed into one uint ahead of the Head and Tail byte offsets. It also converts between
 * that uint and System.Version.
 */
using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Containers.Implementation.Collections {
  /// <summary>
  /// Header of persistent queue storage
  /// </summary>
  public struct PersistentQueueHeader {
    /// <summary>
    /// Point to queue head
    /// </summary>
    public int Head;
    /// <summary>
    /// Point to queue tail
    /// </summary>
    public int Tail;

    public override bool Equals(object obj) {
      return Equals((PersistentQueueHeader) obj);
    }

    public bool Equals(PersistentQueueHeader obj) {
      return obj.Head == Head && obj.Tail == Tail;
    }

    public override int GetHashCode() {
      // XOR over the same fields that Equals compares keeps the hash consistent with equality.
      return Head.GetHashCode() ^ Tail.GetHashCode();
    }

    public static bool operator ==(PersistentQueueHeader first, PersistentQueueHeader second) {
      return first.Equals(second);
    }

    public static bool operator !=(PersistentQueueHeader first, PersistentQueueHeader second) {
      return !first.Equals(second);
    }
  }

  public struct PersistentQueueHeaderWithVersion {
    public const uint QueueHeaderSignature = 3739147998;

    /// <summary>
    ///     Queue storage signature. Used by converter from old versions.
    /// </summary>
    public uint Signature;

    /// <summary>
    ///     Queue storage version. Used by converter from old versions.
    /// </summary>
    public uint Version;

    /// <summary>
    ///     Point to queue head
    /// </summary>
    public int Head;

    /// <summary>
    ///     Point to queue tail
    /// </summary>
    public int Tail;

    public PersistentQueueHeaderWithVersion(Version headerVersion) : this() {
      Signature = QueueHeaderSignature;
      Version = VersionToInt(headerVersion);
      // A new header points Head and Tail just past itself, which is 16 bytes for these four
      // 4-byte fields, so the queue starts empty.
      Head = Marshal.SizeOf(typeof (PersistentQueueHeaderWithVersion));
      Tail = Head;
    }

    public bool IsCorrectSignature() {
      return Signature == QueueHeaderSignature;
    }

    public static uint VersionToInt(Version version) {
      // Major goes in the upper 16 bits and Minor in the lower: version 2.3 becomes 2 << 16 | 3 =
      // 131075. Each part must fit in 16 bits to come back intact from IntToVersion.
      return (uint)(version.Major << 16 | version.Minor);
    }

    public static Version IntToVersion(uint version) {
      // Reverses VersionToInt by masking the two halves: 131075 yields minor 3 and major 2.
      var min = version & 0x0000FFFF;
      var maj = (version >> 16) & 0x0000FFFF;
      return new Version((int) maj, (int) min);
    }
    
    public override bool Equals(object obj) {
      return Equals((PersistentQueueHeaderWithVersion) obj);
    }

    public bool Equals(PersistentQueueHeaderWithVersion obj) {
      return (obj.Signature == Signature) && (obj.Version == Version) && obj.Head == Head && obj.Tail == Tail;
    }

    public override int GetHashCode() {
      return Signature.GetHashCode() ^ Version.GetHashCode() ^ Head.GetHashCode() ^ Tail.GetHashCode();
    }

    public static bool operator ==(PersistentQueueHeaderWithVersion first, PersistentQueueHeaderWithVersion second) {
      return first.Equals(second);
    }

    public static bool operator !=(PersistentQueueHeaderWithVersion first, PersistentQueueHeaderWithVersion second) {
      return !first.Equals(second);
    }
  }
}
