/*
 * Collection contract for virtual apps, written as 'virtualApp' items inside 'virtualApps' and
 * enumerated by EsxServerSummary.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    [CollectionDataContract(Name = "virtualApps", ItemName = "virtualApp", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxVirtualAppSummaryCollection : Collection<EsxVirtualAppSummary>
    {
    }
}
