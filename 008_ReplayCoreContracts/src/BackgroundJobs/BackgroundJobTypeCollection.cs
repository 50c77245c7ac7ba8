/*
 * List of job types serialized as backgroundJobTypes elements, used as the job type filter in
 * BackgroundJobSearchParameters.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>Strongly typed array of background job type instances.</summary>
    [System.Serializable]
    [CollectionDataContract(Name = "backgroundJobTypes", ItemName = "BackgroundJobType", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class BackgroundJobTypeCollection : System.Collections.ObjectModel.Collection<BackgroundJobType>
    {
        public BackgroundJobTypeCollection()
        {
        }

        /// <summary>
        /// Wraps the given list rather than copying it, so later changes to list are visible here.
        /// </summary>
        public BackgroundJobTypeCollection(IList<BackgroundJobType> list) : base(list)
        {
        }
    }
}
