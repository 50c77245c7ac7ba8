/*
 * Declares a WCF REST service contract, tagged with ManagementServiceAttribute carrying
 * "driverchangelogs/", for change logging on each volume. Two POST operations turn logging on and
 * off, a GET lists a volume's log files as a ChangeLogsCollection, and a DELETE removes one named
 * file. Each operation declares ServerError as its fault contract.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Agent.Contracts.DriverChangeLogs
{
	[ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
	[ManagementServiceAttribute("driverchangelogs/")]
	[Description("This interface allows managing of the DallaTecFlt change logs. Through this interface volume " +
				 "logging can be enabled and disabled. The volume change logs can be retrieved or deleted via this interface.")]
	public interface IDriverChangeLogsManagement
	{
		[WebInvoke(Method = "POST", UriTemplate = "{volumeName}/enablelogging")]
		[Description("Enables logging FS changes for a volume")]
		[FaultContract(typeof(WCFClientBase.ServerError))]
		void EnableVolumeLogging(string volumeName);

		[WebInvoke(Method = "POST", UriTemplate = "{volumeName}/disablelogging")]
		[Description("Disables logging FS changes for a volume")]
		[FaultContract(typeof(WCFClientBase.ServerError))]
		void DisableVolumeLogging(string volumeName);

		/// <summary>
		/// The template ends with a slash, so the listing address is the volume name followed by
		/// "/".
		/// </summary>
		[WebGet(UriTemplate = "{volumeName}/")]
		[Description("Gets a collection of change log files for a volume")]
		[FaultContract(typeof(WCFClientBase.ServerError))]
		ChangeLogsCollection EnumerateDriverChangeLogs(string volumeName);

		/// <summary>
		/// Each placeholder binds to the parameter of the same name and matches a single path
		/// segment.
		/// </summary>
		[WebInvoke(Method = "DELETE", UriTemplate = "{volumeName}/{changeLogFile}")]
		[Description("Deletes a specified change log file for a volume")]
		[FaultContract(typeof(WCFClientBase.ServerError))]
		void DeleteDriverChangeLogFile(string volumeName, string changeLogFile);
	}
}
