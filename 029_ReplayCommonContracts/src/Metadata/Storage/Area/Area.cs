/*
 * Defines the abstract base for a region of a disk layout. It carries the size and offset, display
 * text, a width factor, a boot flag and a drive letter.
 */
namespace Replay.Common.Contracts.Metadata.Storage.Area
{
  using global::System.Runtime.Serialization;

  /// <summary>
  /// Each subclass must be listed here for the serializer to read or write it where Area is the
  /// declared type, so a new area kind needs its own entry.
  /// </summary>
  [KnownType(typeof(ErrorArea))]
  [KnownType(typeof(PartitionArea))]
  [KnownType(typeof(UnusableArea))]
  [KnownType(typeof(UnusedArea))]
  [KnownType(typeof(VdsErrorArea))]
  [KnownType(typeof(VdsPartitionArea))]
  [KnownType(typeof(VdsUninitializedArea))]
  [KnownType(typeof(VdsUnusableArea))]
  [KnownType(typeof(VdsUnusedArea))]
  [KnownType(typeof(VolumeArea))]
  [DataContract(Name = "area", Namespace = "http://ralridor.com/management/api/2010/05")]
  public abstract class Area
  {
    /// <summary>
    /// Size and Offset are unsigned, so negative values cannot be represented.
    /// </summary>
    [DataMember(Name = "size", Order = 1)]
    public ulong Size { get; set; }

    [DataMember(Name = "offset", Order = 2)]
    public ulong Offset { get; set; }

    [DataMember(Name = "identityInfo", Order = 3)]
    public string IdentityInfo { get; set; }

    [DataMember(Name = "notes", Order = 4)]
    public string Notes { get; set; }

    [DataMember(Name = "sizeInfo", Order = 5)]
    public string SizeInfo { get; set; }

    [DataMember(Name = "widthFactor", Order = 6)]
    public double WidthFactor { get; set; }

    [DataMember(Name = "isBootable", Order = 7)]
    public bool IsBootable { get; set; }

    [DataMember(Name = "driveLetter", Order = 8)]
    public string DriveLetter { get; set; }
  }
}
