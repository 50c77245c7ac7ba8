
/*
 * Each Create call pairs a new LvmConfigurationReader with a builder freshly produced by the
 * injected builder factory, so readers never share a builder.
 */
namespace Replay.Agent.Implementation.LVM
{
    public class LvmConfigurationReaderFactory : ILvmConfigurationReaderFactory
    {
        private readonly ILvmConfigurationBuilderFactory _configBuilderFactory;

        public LvmConfigurationReaderFactory(ILvmConfigurationBuilderFactory configBuilderFactory)
        {
            _configBuilderFactory = configBuilderFactory;
        }

        public ILvmConfigurationReader Create()
        {
            return new LvmConfigurationReader( _configBuilderFactory.Create() );
        }
    }
}
