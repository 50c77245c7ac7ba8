/*
 * Progress of one application within a deployment: a status, a message and a percentage.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.ApplicationDeploy
{
    [DataContract]
    public class SingleApplicationDeploymentStatus
    {
        [DataMember]
        public DeployStatus Status
        {
            get;
            set;
        }

        [DataMember]
        public string StatusMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Unsigned, so never negative, but nothing here caps it at 100.
        /// </summary>
        [DataMember]
        public uint PercentDone
        {
            get;
            set;
        }
    }
}
