/*
 * Serializable list of BackgroundJobInfoLight items, named jobLightList with jobLight elements on
 * the wire; the second constructor wraps the supplied list instead of copying it.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "jobLightList", ItemName = "jobLight", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class BackgroundJobInfoLightCollection : System.Collections.ObjectModel.Collection<BackgroundJobInfoLight>
    {
        public BackgroundJobInfoLightCollection()
        {
        }

        public BackgroundJobInfoLightCollection(IList<BackgroundJobInfoLight> source) : base(source)
        {
        }
    }
}
