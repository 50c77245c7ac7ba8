/*
 * Reports the worker services that failed to initialize, together with recommendation texts.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [DataContract(Name = "failedServicesInfo", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class FailedServicesInfo
    {
        /// <summary>
        /// Only the failed-service list is created here; Recommendations stays null.
        /// </summary>
        public FailedServicesInfo()
        {
            ServicesFailedToInitialize = new Collection<string>();
        }

        /// <summary>
        /// Each Collection&lt;string&gt; wraps its argument instead of copying it, so later changes
        /// to the lists show through. A null argument throws ArgumentNullException.
        /// </summary>
        public FailedServicesInfo(IList<string> workerNotInitialized, IList<string> recommendations)
        {
            ServicesFailedToInitialize = new Collection<string>(workerNotInitialized);
            Recommendations = new Collection<string>(recommendations);
        }

        /// <summary>
        /// The new collection wraps info's list, so both instances share the same names;
        /// Recommendations is not set.
        /// </summary>
        public FailedServicesInfo(FailedServicesInfo info)
        {
            ServicesFailedToInitialize = new Collection<string>(info.ServicesFailedToInitialize);
        }

        [DataMember(Name = "workerServicesFailedToInitialize")]
        public Collection<string> ServicesFailedToInitialize
        {
            get;
            private set;
        }

        [DataMember(Name = "recommendations")]
        public Collection<string> Recommendations
        {
            get;
            private set;
        }
    }
}
