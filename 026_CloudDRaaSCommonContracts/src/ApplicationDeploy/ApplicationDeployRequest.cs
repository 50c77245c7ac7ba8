using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.ApplicationDeploy
{
    /// <summary>
    /// Carries a deploy, update or reinstall command through the commands service.
    /// </summary>
    [DataContract]
    public class ApplicationDeployRequest
    {
        /// <summary>
        /// The names of applications to process.
        /// You can deploy specific apps by providing their comma separated names.
        /// You can deploy all apps by keeping this parameter empty.
        /// </summary>
        [DataMember]
        public string ApplicationsToDeploy
        {
            get;
            set;
        }

        /// <summary>
        /// True if the operation mode requires update, false if it requires reinstall.
        /// If performing reinstall, applications should be still installed,
        /// However they should not be updated to the latest version, but reinstalled to currently installed version.
        /// </summary>
        [DataMember]
        public bool PerformUpdate
        {
            get;
            set;
        }

        /// <summary>
        /// Id of a server import command we attempt to piggyback onto.
        /// </summary>
        [DataMember]
        public string CommandId
        {
            get;
            set;
        }
    }
}
