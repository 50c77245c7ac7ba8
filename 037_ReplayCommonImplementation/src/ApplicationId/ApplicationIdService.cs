using System;
using Replay.Common.Contracts.ApplicationId;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Implementation.Services;

namespace Replay.Common.Implementation.ApplicationId
{
    /// <summary>
    /// Keeps this machine's id in the configuration store. The first read makes a new id and
    /// stores it, so every later read gives the same id until it is changed.
    /// </summary>
    public class ApplicationIdService : ConfigurableService<ApplicationIdConfiguration>, IApplicationIdService
    {
        private const string ApplicationIdConfigurationName = "ApplicationId";

        public ApplicationIdService(IConfigurationService configurationService)
            : base(configurationService, ApplicationIdConfigurationName, true)
        {
        }

        public Guid CoreId => ReadConfiguration().Id;

        public string ServiceConfigurationName => ApplicationIdConfigurationName;

        public void ChangeId(Guid newId)
        {
            WriteConfiguration(new ApplicationIdConfiguration { Id = newId });
        }

        protected override void ApplyConfiguration(ApplicationIdConfiguration oldConfiguration, ApplicationIdConfiguration newConfiguration)
        {
        }
    }
}
