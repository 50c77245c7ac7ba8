
/*
 * Each Create call returns a new PhysicalVolumeGroupMetadataBuilder, and every builder it hands
 * out uses the same injected parser factory.
 */
namespace Replay.Agent.Implementation.LVM
{
    public class PhysicalVolumeGroupMetadataBuilderFactory : IPhysicalVolumeGroupMetadataBuilderFactory
    {
        private readonly IPhysicalVolumeGroupMetadataParserFactory _parserFactory;

        public PhysicalVolumeGroupMetadataBuilderFactory(IPhysicalVolumeGroupMetadataParserFactory parserFactory)
        {
            _parserFactory = parserFactory;
        }

        public IPhysicalVolumeGroupMetadataBuilder Create()
        {
            return new PhysicalVolumeGroupMetadataBuilder( _parserFactory );
        }
    }
}
