/*
 * Data contract of three optional path strings for a deployment. The bare DataMember attributes
 * serialize each one under its property name, and a path left unset stays null.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    [DataContract(
        Name = "deploymentOptionalParamsPhantom",
        Namespace = "http://backupvendor.example/management/api/2010/05"
    )]
    public class DeploymentOptionalParameters
    {
        [DataMember]
        public string JournalsPath { get; set; }

        [DataMember] 
        public string DictionaryPath { get; set; }

        [DataMember]
        public string InstallationPath { get; set; }
    }
}
