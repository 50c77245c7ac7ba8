using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Common.Contracts.NetworkScanner;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// Client contract for network discovery. ScanNetwork returns whatever results are ready and
	/// may be incomplete, while background work keeps filling in details such as host names and OS
	/// versions. Calling GetCachedNetworkScanningResult again later can therefore return more than
	/// the first call did. The background process stops after a period with no user calls, so
	/// StartCaching may be needed again after an idle gap. StartStartCaching and StartStopCaching
	/// are the task forms of StartCaching and StopCaching. GetHostNameByIpAddress may be slow and
	/// should be called on its own rather than together with ScanNetwork. GetIpAddressByHostName
	/// carries the same guidance about being called on its own.
	/// </summary>
	public interface INetworkScannerManagementCoreClient
	{
		#region ResetConnection
		/// <summary>
		/// Closes connection to physical networkscanner server which was open since last call of AcquireNetworkScannerServer.
		/// </summary>
		void ResetConnection();
		#endregion

		#region ScanNetwork
		/// <summary>
		/// <para>Starts asynchronous scanning of network.</para>
		/// <para>Scanning is asynchronous because it take varying length of time.</para>
		/// <para>Most often it completes a few tens of seconds at most although it may be delayed by network failures and be very long.</para>
		/// <para>Scanning info is somehow updated (via Windows lower level network API) asynchronously also by system process.</para>
		/// <para>Repeated call to GetCachedNetworkScanningResult may produce details unavailable previously.</para>
		/// </summary>
		/// <returns>Computer availability and installation details. May be incomplete.</returns>
		ComputerInfoCollection ScanNetwork();
		
		/// <summary>
		/// <para>Starts asynchronous scanning of network.</para>
		/// <para>Scanning is asynchronous because it take varying length of time.</para>
		/// <para>Most often it completes a few tens of seconds at most although it may be delayed by network failures and be very long.</para>
		/// <para>Scanning info is somehow updated (via Windows lower level network API) asynchronously also by system process.</para>
		/// <para>Repeated call to GetCachedNetworkScanningResult may produce details unavailable previously.</para>
		/// </summary>
		/// <returns>Computer availability and installation details. May be incomplete.</returns>
		Task<ComputerInfoCollection> StartScanNetwork();
		
		/// <summary>
		/// <para>Starts asynchronous scanning of network.</para>
		/// <para>Scanning is asynchronous because it take varying length of time.</para>
		/// <para>Most often it completes a few tens of seconds at most although it may be delayed by network failures and be very long.</para>
		/// <para>Scanning info is somehow updated (via Windows lower level network API) asynchronously also by system process.</para>
		/// <para>Repeated call to GetCachedNetworkScanningResult may produce details unavailable previously.</para>
		/// </summary>
		/// <returns>Computer availability and installation details. May be incomplete.</returns>
		CachedResponse<ComputerInfoCollection> CachedScanNetwork(string knownETag);
		
		/// <summary>
		/// <para>Starts asynchronous scanning of network.</para>
		/// <para>Scanning is asynchronous because it take varying length of time.</para>
		/// <para>Most often it completes a few tens of seconds at most although it may be delayed by network failures and be very long.</para>
		/// <para>Scanning info is somehow updated (via Windows lower level network API) asynchronously also by system process.</para>
		/// <para>Repeated call to GetCachedNetworkScanningResult may produce details unavailable previously.</para>
		/// </summary>
		/// <returns>Computer availability and installation details. May be incomplete.</returns>
		Task<CachedResponse<ComputerInfoCollection>> StartCachedScanNetwork(string knownETag);
		#endregion

		#region GetHostNameByIpAddress
		/// <summary>
		/// <para> Attempts to find hostname using LLMNR/NETBIOS protocols first and forward DNS resolution then.</para>
		/// <para> May take a long time to complete. Should be used by itself without calling ScanNetwork.</para>
		/// </summary>
		/// <param name="address">IP address.</param>
		string GetHostNameByIpAddress(string address);
		
		/// <summary>
		/// <para> Attempts to find hostname using LLMNR/NETBIOS protocols first and forward DNS resolution then.</para>
		/// <para> May take a long time to complete. Should be used by itself without calling ScanNetwork.</para>
		/// </summary>
		/// <param name="address">IP address.</param>
		Task<string> StartGetHostNameByIpAddress(string address);
		#endregion

		#region GetIpAddressByHostName
		/// <summary>
		/// <para>Attempts to resolve host DNS name. Should be used by itself without calling ScanNetwork (in opposite to GetHostNameByIpAddress).</para>
		/// </summary>
		/// <param name="hostName">HostName.</param>
		string GetIpAddressByHostName(string hostName);
		
		/// <summary>
		/// <para>Attempts to resolve host DNS name. Should be used by itself without calling ScanNetwork (in opposite to GetHostNameByIpAddress).</para>
		/// </summary>
		/// <param name="hostName">HostName.</param>
		Task<string> StartGetIpAddressByHostName(string hostName);
		#endregion

		#region GetCachedNetworkScanningResult
		/// <summary>
		/// Gets results from previous or current scan. After ScanNetwork call background process updates scanning info, e.g. host names resolution, OS version.
		/// </summary>
		ComputerInfoCollection GetCachedNetworkScanningResult();
		/// <summary>
		/// Gets results from previous or current scan. After ScanNetwork call background process updates scanning info, e.g. host names resolution, OS version.
		/// </summary>
		Task<ComputerInfoCollection> StartGetCachedNetworkScanningResult();
		/// <summary>
		/// Gets results from previous or current scan. After ScanNetwork call background process updates scanning info, e.g. host names resolution, OS version.
		/// </summary>
		CachedResponse<ComputerInfoCollection> CachedGetCachedNetworkScanningResult(string knownETag);
		/// <summary>
		/// Gets results from previous or current scan. After ScanNetwork call background process updates scanning info, e.g. host names resolution, OS version.
		/// </summary>
		Task<CachedResponse<ComputerInfoCollection>> StartCachedGetCachedNetworkScanningResult(string knownETag);
		#endregion

		#region StartCaching
		/// <summary>
		/// <para>Starts background process (if it is not running) of network information gathering.</para>
		/// <para>Background process is terminated if it works without any user call for some time of inactivity.</para>
		/// </summary>
		void StartCaching();
		/// <summary>
		/// <para>Starts background process (if it is not running) of network information gathering.</para>
		/// <para>Background process is terminated if it works without any user call for some time of inactivity.</para>
		/// </summary>
		Task StartStartCaching();
		#endregion

		#region StopCaching
		/// <summary>
		/// Stops background process (if it is running) of network information gathering.
		/// </summary>
		void StopCaching();
		/// <summary>
		/// Stops background process (if it is running) of network information gathering.
		/// </summary>
		Task StartStopCaching();
		#endregion
	}
}
