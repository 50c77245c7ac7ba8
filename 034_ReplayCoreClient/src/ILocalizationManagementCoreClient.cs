using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Localization.Management.Contracts;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// Client contract for the service's language settings. SetCurrentCulture takes a string named
	/// lcid and faults on an unsupported culture. Callers should therefore pass a value taken from
	/// GetAvailableCultures. The getters also have Cached variants keyed by the caller's last ETag.
	/// </summary>
	public interface ILocalizationManagementCoreClient
	{
		#region ResetConnection
		/// <summary>
		/// Closes connection to physical localization server which was open since last call of AcquireLocalizationServer.
		/// </summary>
		void ResetConnection();
		#endregion

		#region GetCurrentCulture
		/// <summary>
		/// Gets the current culture.
		/// </summary>
		Replay.Localization.Management.Contracts.CultureNameInfo GetCurrentCulture();
		/// <summary>
		/// Gets the current culture.
		/// </summary>
		Task<CultureNameInfo> StartGetCurrentCulture();
		/// <summary>
		/// Gets the current culture.
		/// </summary>
		CachedResponse<CultureNameInfo> CachedGetCurrentCulture(string knownETag);
		/// <summary>
		/// Gets the current culture.
		/// </summary>
		Task<CachedResponse<CultureNameInfo>> StartCachedGetCurrentCulture(string knownETag);
		#endregion

		#region GetAvailableCultures
		/// <summary>
		/// Gets the available cultures.
		/// </summary>
		Replay.Localization.Management.Contracts.CultureNameInfoCollection GetAvailableCultures();
		/// <summary>
		/// Gets the available cultures.
		/// </summary>
		Task<CultureNameInfoCollection> StartGetAvailableCultures();
		/// <summary>
		/// Gets the available cultures.
		/// </summary>
		CachedResponse<CultureNameInfoCollection> CachedGetAvailableCultures(string knownETag);
		/// <summary>
		/// Gets the available cultures.
		/// </summary>
		Task<CachedResponse<CultureNameInfoCollection>> StartCachedGetAvailableCultures(string knownETag);
		#endregion

		#region SetCurrentCulture
		/// <summary>
		/// Sets the current culture.
		/// </summary>
		/// <param name="lcid">The lcid.</param>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// If specified culture is not supported
		/// </exception>
		void SetCurrentCulture(string lcid);
		/// <summary>
		/// Sets the current culture.
		/// </summary>
		/// <param name="lcid">The lcid.</param>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// If specified culture is not supported
		/// </exception>
		Task StartSetCurrentCulture(string lcid);
		#endregion

	}
}
