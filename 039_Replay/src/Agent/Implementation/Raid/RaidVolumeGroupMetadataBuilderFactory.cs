/*
 * Factory that returns a new RaidVolumeGroupMetadataBuilder from each Create call, behind the
 * builder interface.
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
