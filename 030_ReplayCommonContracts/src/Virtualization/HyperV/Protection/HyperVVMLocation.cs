using System;
using System.Globalization;
using System.Linq;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
	/// <summary>
	/// HyperVVmLocation helper
	/// </summary>
	public static class HyperVVMLocation
	{
		const string LocationFormat = "{0}://{1}:{2}/ralridor/api/agent/{3}";

		/// <summary>
		/// Create a Hyper-V Virtual Machine location
		/// </summary>
		/// <param name="scheme">scheme to use (for example - 'http')</param>
		/// <param name="host">Virtual Machine owner  ven host name</param>
		/// <param name="port">HTTP port</param>
		/// <param name="machineId">machine id</param>
		/// <returns>Hyper-V Virtual Machine location</returns>
		public static string CreateLocation(string scheme, string host, int port, string machineId)
		{
			return string.Format(CultureInfo.InvariantCulture, LocationFormat, scheme, host, port, machineId);
		}

		/// <summary>
		/// Extract machine id from Hyper-V Virtual Machine location
		/// </summary>
		/// <param name="location">Hyper-V Virtual Machine location</param>
		/// <returns>machine id</returns>
		public static string GetMachineIdFromLocation(Uri location)
		{
			// The machine id is the last path segment of the location, so it must not contain '/'.
			return location.Segments.Last();
		}

		/// <summary>
		/// Get owner host uri from Hyper-V Virtual Machine location
		/// </summary>
		/// <param name="location">Hyper-V Virtual Machine  location</param>
		/// <returns>Virtual Machine owner's host URI</returns>
		public static Uri GetOwnerHostUriFromLocation(Uri location)
		{
			// A null machine id formats as empty, which yields the host's base URI ending in
			// "/agent/".
			return new Uri(CreateLocation(location.Scheme, location.Host, location.Port, null));
		}
	}
}
