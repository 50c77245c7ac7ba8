using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Microsoft.Win32;

namespace Replay.Tests.AgentJobs
{
    /// <summary>
    /// An application domain configured as the agent is: its components and application settings
    /// come from the agent's configuration file, with the configuration it keeps in the registry
    /// under a key of its own, the given settings added and the given component parameters set.
    /// Code run in it resolves the agent's components from Container.Current, as the agent does.
    /// </summary>
    internal sealed class AgentDomain : IDisposable
    {
        /// <summary>
        /// The tests' build folder, beside the agent's and the mount tool's files.
        /// </summary>
        internal static readonly string Folder = Path.GetDirectoryName(typeof(AgentDomain).Assembly.Location);

        private static readonly object CreateLock = new object();
        private readonly string _registryKey;
        private readonly string _configurationFile;
        private readonly bool _ownsKey;
        private readonly AppDomain _domain;

        public AgentDomain(IDictionary<string, string> appSettings = null, IDictionary<string, string> parameters = null)
            : this(@"SOFTWARE\RalriDor.Tests." + Guid.NewGuid().ToString("N"), appSettings, true, parameters)
        {
        }

        private AgentDomain(string registryKey, IDictionary<string, string> appSettings, bool ownsKey, IDictionary<string, string> parameters = null)
        {
            // The folder of a Debian host's DHCP client, which the agent's metadata reads.
            Directory.CreateDirectory("/var/lib/dhcp");
            _registryKey = registryKey;
            _ownsKey = ownsKey;
            var configuration = XDocument.Load(Path.Combine(Folder, "ReplayAgentService.exe.config"));
            foreach (var key in configuration.Root.Element("castle").Descendants("registryKey"))
            {
                key.Value = registryKey;
            }

            foreach (var parameter in parameters ?? new Dictionary<string, string>())
            {
                foreach (var element in configuration.Root.Element("castle").Descendants(parameter.Key))
                {
                    element.Value = parameter.Value;
                }
            }

            foreach (var setting in appSettings ?? new Dictionary<string, string>())
            {
                configuration.Root.Element("appSettings").Add(new XElement("add", new XAttribute("key", setting.Key), new XAttribute("value", setting.Value)));
            }

            _configurationFile = Path.Combine(Path.GetTempPath(), "agent-" + Guid.NewGuid().ToString("N") + ".config");
            configuration.Save(_configurationFile);
            // Mono creates application domains reliably only one at a time.
            lock (CreateLock)
            {
                _domain = AppDomain.CreateDomain("agent", null, new AppDomainSetup
                {
                    ApplicationBase = Folder,
                    ConfigurationFile = _configurationFile,
                });
            }
        }

        /// <summary>
        /// Runs code in the domain; it takes its inputs and leaves its results with SetData. A
        /// failure comes back with the text of the exception, which need not cross domains.
        /// </summary>
        public void Run(CrossAppDomainDelegate code)
        {
            _domain.DoCallBack(new Guarded(code).Run);
        }

        public void SetData(string name, object value)
        {
            _domain.SetData(name, value);
        }

        public object GetData(string name)
        {
            return _domain.GetData(name);
        }

        /// <summary>
        /// The agent started again over the same registry configuration, which stays with this
        /// instance.
        /// </summary>
        public AgentDomain Restart()
        {
            return new AgentDomain(_registryKey, null, false);
        }

        /// <summary>
        /// The domain stays loaded: Mono can fail to unload a domain whose pool threads still wait
        /// on a child process that the agent started.
        /// </summary>
        public void Dispose()
        {
            File.Delete(_configurationFile);
            if (_ownsKey)
            {
                Registry.LocalMachine.DeleteSubKeyTree(_registryKey, false);
            }
        }

        [Serializable]
        private sealed class Guarded
        {
            private readonly CrossAppDomainDelegate _code;

            public Guarded(CrossAppDomainDelegate code)
            {
                _code = code;
            }

            public void Run()
            {
                try
                {
                    _code();
                }
                catch (Exception e)
                {
                    throw new Exception(e.ToString());
                }
            }
        }
    }
}
