/*
 * Holds per-application deployment results in one serializable list, and describes one application
 * type's version change. Both constructors set Statuses to a new list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.ApplicationDeploy
{
    [DataContract]
    public class ApplicationsDeploymentStatus
    {
        public ApplicationsDeploymentStatus()
        {
            Statuses = new List<SingleApplicationDeploymentStatus>();
        }

        /// <summary>
        /// Copies each item into a new list, so later changes to the passed sequence do not reach
        /// Statuses; a null argument fails in the foreach.
        /// </summary>
        public ApplicationsDeploymentStatus(IEnumerable<SingleApplicationDeploymentStatus> statuses)
        {
            Statuses = new List<SingleApplicationDeploymentStatus>();
            foreach (SingleApplicationDeploymentStatus status in statuses)
            {
                Statuses.Add(status);
            }
        }

        [DataMember]
        public IList<SingleApplicationDeploymentStatus> Statuses
        {
            get;
            set;
        }
    }

    public class ApplicationUpdateInfo
    {
        public string ApplicationTypeName { get; set; }

        public string NewApplicationTypeVersion { get; set; }

        public string ExistingApplicationTypeVersion { get; set; }

        /// <summary>
        /// The name of the service fabric application - it is the same as the name of ARM template.
        /// </summary>
        public string ApplicationName
        {
            // Removes every occurrence of "Type" from the type name, so "BackupType" gives
            // "Backup". A null type name yields null through the ?. operator.
            get { return ApplicationTypeName?.Replace("Type", string.Empty); }
        }
    }
}
