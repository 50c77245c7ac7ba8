/*
 * Configuration for the push-install service. It holds defaults for parallel installs, installer
 * path, the failed-receive timeout, core address, reboot and protect-after-deploy. Public
 * constants give fixed product identifiers, Linux package names, installer and parameter file
 * names, and the communication path templates. The constructor applies the defaults from private
 * constants. The settings travel as a data contract, and one flag is kept out of the registry
 * serializer.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.PushInstall
{
    [Serializable]
    [DataContract(Name = "pushInstallServiceConfig", Namespace = XmlIds.SchemaNamespace)]
    public class PushInstallServiceConfiguration
    {
        /// <summary>
        /// Product identifier strings kept as public consts; their values are compiled into calling
        /// assemblies, so a change here also needs those callers rebuilt.
        /// </summary>
        public const string Agent23Product = "81C58B19-13FC-428A-B2AD-81F564BF54C2";
        public const string Agent34Product1 = "040459BF-F4DF-4C23-82D1-A5C9CEEABBFC";
        public const string Agent34Product2 = "22E7F8B3-C9F5-4841-881A-0658B2655D2F";
        public const string Agent5Product64 = "82556F7B-51A3-45D8-8B9D-7C85B2B7B8C4";
        public const string Agent5Product86 = "7A43B7BA-AAFC-4F9D-A205-1E59994695EB";

        /// <summary>
        /// Package names for the Linux components, held as constants alongside the Windows product
        /// identifiers.
        /// </summary>
        public const string GarneNorAgentProductNameLinux = "garnenor-agent";
        public const string GarneNorMonoProductNameLinux = "garnenor-mono";
        public const string GarneNorVssProductNameLinux = "garnenor-vss";
        public const string GarneNorVdiskProductNameLinux = "garnenor-vdisk";

        public const string PushInstallInstallerPath = "InstallService.exe";

        public const string ParametersFileName = "parameters.txt";

        /// <summary>
        /// These templates use printf-style %s and %d placeholders, not .NET {0} placeholders, so
        /// string.Format would leave them unchanged. SetProgress takes four values: a string, two
        /// integers and a string.
        /// </summary>
        public const string SetProgressTemplate = "pushinstallcomm/setProgress/jobs/%s/%d/%d/%s";

        public const string GetCurrentStatusTemplate = "pushinstallcomm/status/jobs/%s";

        /// <summary>
        /// These private constants are used only to fill the constructor defaults; they are not
        /// part of the contract.
        /// </summary>
        private const int DefaultMaxParallelInstalls = 100;

        private const string DefaultAgentInstallerPath = "Agent-Web.exe";

        private const bool DefaultRebootRequired = true;

        private const bool DefaultProtectAfterDeploy = true;

        public PushInstallServiceConfiguration()
        {
            MaxParallelInstalls = DefaultMaxParallelInstalls;
            AgentInstallerPath = DefaultAgentInstallerPath;
            // new TimeSpan(0, 25, 0) is 0 hours, 25 minutes, 0 seconds, so the default timeout is
            // 25 minutes.
            FailedReceiveTimeout = new TimeSpan(0, 25, 0);
            RebootRequired = DefaultRebootRequired;
            ProtectAfterDeploy = DefaultProtectAfterDeploy;
            // CoreAddress defaults to an empty string, not null, so code reading it without a null
            // check does not fail on a new instance.
            CoreAddress = string.Empty;
        }

        [DataMember(Name = "maxParallelInstalls")]
        public int MaxParallelInstalls { get; set; }

        [DataMember(Name = "agentInstallerPath")]
        public string AgentInstallerPath { get; set; }

        [DataMember(Name = "failedReceiveTimeout")]
        public TimeSpan FailedReceiveTimeout { get; set; }

        [DataMember(Name = "coreAddress")]
        public string CoreAddress { get; set; }

        /// <summary>
        /// RegistrySerializerIgnore keeps this flag out of registry serialization, but it is still
        /// a data member. It has no default here, so it starts false.
        /// </summary>
        [RegistrySerializerIgnore]
        [DataMember(Name = "isCoreAddressAutomaticallyDetermined")]
        public bool IsCoreAddressAutomaticallyDetermined { get; set; }

        /// <summary>
        /// The data member names defaultRebootRequired and defaultProtectAfterDeploy differ from
        /// the property names; stored data uses the member names.
        /// </summary>
        [DataMember(Name = "defaultRebootRequired")]
        public bool RebootRequired { get; set; }

        [DataMember(Name = "defaultProtectAfterDeploy")]
        public bool ProtectAfterDeploy { get; set; }
    }
}
