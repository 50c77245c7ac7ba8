/*
 * Declares the deployment engine behind application deploy operations. It persists state with
 * SaveState and RestoreState, starts runs that return a Guid, and looks up progress by that Guid.
 */
using System;
using System.Collections.Generic;

namespace Cloud.DRaaS.Common.Contracts.ApplicationDeploy
{
    public interface IApplicationDeploymentExecutor
    {
        void RestoreState();

        void SaveState();

        Guid TryStartDeployApplications(string applicationsToProcess);

        Guid TryStartUpdateApplications(string applicationsToProcess);

        Guid TryStartReinstallApplications(string applicationsToProcess);

        /// <summary>
        /// Each item pairs an application type's existing version with its new version.
        /// </summary>
        IEnumerable<ApplicationUpdateInfo> GetApplicationUpdates(string applicationsToProcess);

        ApplicationsDeploymentStatus GetProgress(Guid deploymentId);
    }
}
