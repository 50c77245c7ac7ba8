
/*
 * Settable parameters for building a volume image: agent identity, encryption key id, header,
 * dedupe and compression switches, capacity and image size as UInt64, and whether to use the
 * previous builder.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;

    public interface IVolumeBuilderParameters
    {
        string EncryptionKeyId { get; set; }
        Guid AgentId { get; set; }
        string AgentDisplayName { get; set; }
        VolumeImageHeader Header { get; set; }
        bool EnableDedupe { get; set; }
        bool EnableCompression { get; set; }
        UInt64 TotalCapacity { get; set; }
        UInt64 ImageSize { get; set; }
        bool UsePreviousBuilder { get; set; }
    }
}
