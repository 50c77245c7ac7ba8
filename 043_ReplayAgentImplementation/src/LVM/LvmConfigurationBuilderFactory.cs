
/*
 * Each Create call builds a new LvmConfigurationBuilder, and every builder shares the one parser
 * factory injected at construction.
 */
namespace Replay.Agent.Implementation.LVM
{
    public class LvmConfigurationBuilderFactory : ILvmConfigurationBuilderFactory
    {
        private readonly IPhysicalVolumeGroupMetadataParserFactory _parserFactory;

        public LvmConfigurationBuilderFactory(IPhysicalVolumeGroupMetadataParserFactory parserFactory)
        {
            _parserFactory = parserFactory;
        }

        public ILvmConfigurationBuilder Create()
        {
            return new LvmConfigurationBuilder( _parserFactory );
        }
    }
}
