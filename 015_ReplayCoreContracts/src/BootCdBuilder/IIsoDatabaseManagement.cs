using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Core.Contracts.Resources;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.BootCdBuilder
{
    /// <summary>
    /// This interface allows working with ISO files that were created.
    /// Through this interface, all previously created ISO files can be retrieved and a specific ISO file can be deleted.
    /// </summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("bootcdbuilder/")]
    [Description("This interface allows working with ISO files that were created. Through this interface, all previously created ISO files can be retrieved and a specific ISO file can be deleted.")]
    public interface IIsoDatabaseManagement
    {
        /// <summary>
        /// Returns full list of ISO files which have been created previously. 
        /// </summary>
        [WebGet(UriTemplate = "isos"), FaultContract(typeof(ServerError))]
        [Description("Returns full list of ISO files which have been created previously.")]
        GetAllIsoEntriesResponse GetAllIsoEntries();

        /// <summary>
        /// Asks service to delete particular entry. 
        /// </summary>
        [WebInvoke(UriTemplate = "isos/{entryId}", Method = "DELETE"), FaultContract(typeof(ServerError))]
        [Description("Asks service to delete particular entry.")]
        void DeleteIsoEntry(string entryId);
    }
}
