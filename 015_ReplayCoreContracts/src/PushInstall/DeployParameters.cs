/*
 * In-memory set of inputs for one deploy action against a host: the job and agent ids, product
 * removal and version details, host, ports and credentials, a cancellation token, and the
 * protection settings to apply. It has no data contract attributes, so none of its members is part
 * of a serialized contract.
 */
using System;
using System.Security;
using System.Threading;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.WmiApi.Environment;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Transfer;

namespace Replay.Core.Contracts.PushInstall
{
    public class DeployParameters
    {
        public DeployParameters()
        {
            // The protection group list is created empty, and its setter is private, so callers
            // add to this one instance instead of replacing it.
            ProtectionGroupConfigurations = new AgentProtectionGroupConfigurationCollection();
        }

        public DeployAction DeployAction { get; set; }

        public Guid InstallJobId { get; set; }

        public Guid AgentId { get; set; }

        public string RemoveProductId { get; set; }

        public Version InstalledProductVersion { get; set; }

        public bool RemoveConfiguration { get; set; }

        public string HostName { get; set; }

        public string DisplayName { get; set; }

        /// <summary>
        /// Port is an int and SshPort a UInt32, and both stay zero unless set; nothing here checks
        /// their range.
        /// </summary>
        public int Port { get; set; }

        public UInt32 SshPort { get; set; }

        public BaseCredentials Credentials { get; set; }

        /// <summary>
        /// If left unset, this is default(CancellationToken), which is never cancelled.
        /// </summary>
        public CancellationToken CancellationToken { get; set; }

        public AgentProtectionStorageConfiguration ProtectionStorageConfiguration { get; set; }

        public ProtectionPauseConfiguration PauseConfiguration { get; set; }

        public AgentProtectionGroupConfigurationCollection ProtectionGroupConfigurations { get; private set; }

        public bool FillWithDefaultProtectionConfiguration { get; set; }

        public bool IgnoreXPDriversReboot { get; set; }

        public bool ResumeProtectionAfterUpgrade { get; set; }
    }
}
