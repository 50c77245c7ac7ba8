/*
 * Holds the performance-logging settings for the dedupe volume manager and a fixed-layout record
 * of native metadata. DvmPerformanceLoggingSettings carries four serialized values, and its copy
 * constructor is the one path the three derived contracts use to take over an existing settings
 * object. DvmPerformanceLoggingConfiguration adds a check that the numeric limits are set.
 * RecordRawMetadata mirrors a packed binary record byte for byte. It converts to RecordMetadata by
 * folding the mode into the top byte of the true length, and it compares two records field by
 * field.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.DedupeVolumeManager
{
    [Serializable]
    [DataContract(Name = "dvmPerformanceLoggingSettings",
                Namespace = Replay.Core.Contracts.Namespaces.API_NS_2010_05)]
    public class DvmPerformanceLoggingSettings
    {
        public DvmPerformanceLoggingSettings() { }
        /// <summary>
        /// Copies all four values from another settings object, so a derived contract built from it
        /// starts with the same values; a null argument throws NullReferenceException on the first
        /// read.
        /// </summary>
        public DvmPerformanceLoggingSettings(DvmPerformanceLoggingSettings other)
        {
            Enabled = other.Enabled;
            ThresholdMicroseconds = other.ThresholdMicroseconds;
            ResetTimeoutSeconds = other.ResetTimeoutSeconds;
            MessagesLimit = other.MessagesLimit;
        }
        [DataMember(Name = "enabled")]
        public bool Enabled { get; set; }
        [DataMember(Name = "thresholdMicroseconds")]
        public ulong ThresholdMicroseconds { get; set; }
        [DataMember(Name = "resetTimeoutSeconds")]
        public uint ResetTimeoutSeconds { get; set; }
        [DataMember(Name = "messagesLimit")]
        public uint MessagesLimit { get; set; }
    }

    [DataContract(Name = "dvmPerformanceLoggingConfiguration",
                Namespace = Replay.Core.Contracts.Namespaces.API_NS_2010_05)]
    [Serializable]
    public class DvmPerformanceLoggingConfiguration : Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingSettings
    {
        public DvmPerformanceLoggingConfiguration() { }
        public DvmPerformanceLoggingConfiguration(DvmPerformanceLoggingSettings settings) : base(settings) { }
        /// <summary>
        /// Valid only when all three numeric limits are above zero; Enabled is not checked. For
        /// example, MessagesLimit 100, ResetTimeoutSeconds 0 and ThresholdMicroseconds 500 give
        /// false.
        /// </summary>
        public bool IsValid()
        {
            return MessagesLimit > 0
                   && ResetTimeoutSeconds > 0
                   && ThresholdMicroseconds > 0;
        }
    }

    [DataContract(Name = "dvmPerformanceLoggingInfo",
                Namespace = Replay.Core.Contracts.Namespaces.API_NS_2010_05)]
    public class DvmPerformanceLoggingInfo : Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingSettings
    {
        public DvmPerformanceLoggingInfo() { }
        public DvmPerformanceLoggingInfo(DvmPerformanceLoggingSettings settings) : base(settings) { }
    }

    [DataContract(Name = "dvmPerformanceLoggingDescriptor",
                Namespace = Replay.Core.Contracts.Namespaces.API_NS_2010_05)]
    public class DvmPerformanceLoggingDescriptor : Replay.Core.Contracts.DedupeVolumeManager.DvmPerformanceLoggingSettings
    {
        public DvmPerformanceLoggingDescriptor() { }
        public DvmPerformanceLoggingDescriptor(DvmPerformanceLoggingSettings settings) : base(settings) { }
    }


    /// <summary>
    /// Describes a chunk as a 64-bit start offset and a 32-bit length.
    /// </summary>
    public struct NativeRpfsFileChunk
    {
        public ulong Offset { get; set; }
        public uint Length { get; set; }
    }

    /// <summary>
    /// Explicit offsets with Pack = 1 fix the byte layout and total 78 bytes. The offsets leave 32
    /// bytes for IntegrityChecksum (12 to 43), 16 for DedupeHash (44 to 59) and one byte for Mode
    /// at 72, followed by the five IV bytes at 73 to 77.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct RecordRawMetadata
    {
        [FieldOffset(0)]
        public ulong RecordOffset;
        [FieldOffset(8)]
        public uint Size;
        [FieldOffset(12)]
        public ChecksumKey IntegrityChecksum;
        [FieldOffset(44)]
        public DedupeKey DedupeHash;
        [FieldOffset(60)]
        public long References;
        [FieldOffset(68)]
        public uint TrueLength;
        [FieldOffset(72)]
        public Modes
                Mode;
        [FieldOffset(73)]
        public byte IvByte0;
        [FieldOffset(74)]
        public byte IvByte1;
        [FieldOffset(75)]
        public byte IvByte2;
        [FieldOffset(76)]
        public byte IvByte3;
        [FieldOffset(77)]
        public byte IvByte4;

        /// <summary>
        /// RecordOffset and References are not carried over. Mode is shifted into bits 24 to 31 and
        /// ORed with TrueLength, so Mode 2 with TrueLength 0x1000 gives 0x02001000. TrueLength must
        /// fit in 24 bits to stay separable from the mode.
        /// </summary>
        public RecordMetadata ToRecordMetadata()
        {
            return new RecordMetadata
            {
                DedupeHash = DedupeHash,
                IntegrityChecksum = IntegrityChecksum,
                TrueSizeAndMode = (uint)Mode << 24 | TrueLength,
                Size = Size,
                IvByte0 = IvByte0,
                IvByte1 = IvByte1,
                IvByte2 = IvByte2,
                IvByte3 = IvByte3,
                IvByte4 = IvByte4,
            };
        }

        /// <summary>
        /// Unboxes obj directly, so a null argument throws NullReferenceException and any other
        /// type throws InvalidCastException, instead of returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (this == (RecordRawMetadata)obj);
        }

        /// <summary>
        /// XORs the hashes of the same twelve fields that == compares, so records that compare
        /// equal get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return TrueLength.GetHashCode()
                ^ IvByte0.GetHashCode()
                ^ IvByte1.GetHashCode()
                ^ IvByte2.GetHashCode()
                ^ IvByte3.GetHashCode()
                ^ IvByte4.GetHashCode()
                ^ IntegrityChecksum.GetHashCode()
                ^ DedupeHash.GetHashCode()
                ^ References.GetHashCode()
                ^ RecordOffset.GetHashCode()
                ^ Mode.GetHashCode()
                ^ Size.GetHashCode();
        }

        /// <summary>
        /// Equal only when all twelve fields match; the checksum and hash keys are compared with
        /// their own == operators.
        /// </summary>
        public static bool operator ==(RecordRawMetadata record1, RecordRawMetadata record2)
        {
            return record1.TrueLength == record2.TrueLength
                   && record1.IvByte0 == record2.IvByte0
                   && record1.IvByte1 == record2.IvByte1
                   && record1.IvByte2 == record2.IvByte2
                   && record1.IvByte3 == record2.IvByte3
                   && record1.IvByte4 == record2.IvByte4
                   && record1.IntegrityChecksum == record2.IntegrityChecksum
                   && record1.DedupeHash == record2.DedupeHash
                   && record1.References == record2.References
                   && record1.RecordOffset == record2.RecordOffset
                   && record1.Mode == record2.Mode
                   && record1.Size == record2.Size;
        }

        public static bool operator !=(RecordRawMetadata record1, RecordRawMetadata record2)
        {
            return !(record1 == record2);
        }
    }
}
