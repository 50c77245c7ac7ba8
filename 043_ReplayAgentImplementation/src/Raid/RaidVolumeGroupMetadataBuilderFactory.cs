/*
 * Hands out a new RaidVolumeGroupMetadataBuilder, which shares no state, on every Create call.
 */
namespace Replay.Agent.Implementation.Raid
{
    public class RaidVolumeGroupMetadataBuilderFactory : IRaidVolumeGroupMetadataBuilderFactory
    {
        public IRaidVolumeGroupMetadataBuilder Create()
        {
            return new RaidVolumeGroupMetadataBuilder();
        }
    }
}
