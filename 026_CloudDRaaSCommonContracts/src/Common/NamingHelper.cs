/*
 * Derives names for cloud service types: a short service name from the type name, an application
 * name from the type's CloudServiceContractAttribute, and composite forms built from both. The
 * generic helpers forward to the Type overloads. Every path goes through a check that the type can
 * be assigned to ICloudService, and a type that cannot throws InvalidOperationException.
 * GetFullCloudServiceName and GetFabricServiceName build the same "fabric:/App/Service" string.
 */
using System;
using System.Globalization;
using System.Linq;
using Cloud.Common.Contracts.Common;

namespace Cloud.DRaaS.Common.Contracts.Common
{
	public static class NamingHelper
	{
		private const string InterfacePrefix = "I";
		private const string ServiceSuffix = "Service";
		private const string ServiceTypeSuffix = "Type";

		public static string GetCloudServiceName<TCloudService>() where TCloudService : ICloudService
		{
			return GetCloudServiceName(typeof(TCloudService));
		}

		public static string GetCloudServiceName(Type serviceType)
		{
			if (!typeof(ICloudService).IsAssignableFrom(serviceType))
			{
				throw new InvalidOperationException("Only cloud service types can have service name.");
			}

			string serviceTypeName = serviceType.Name;
			// The last occurence of ServiceSuffix will be removed.
			int serviceSuffixIndex = serviceTypeName.LastIndexOf(ServiceSuffix, StringComparison.Ordinal);
			// If we have interface name, first character 'I' will be removed. If we have service implementation,
			// we'll have nameStartIndex = 0.
			int nameStartIndex = serviceType.IsInterface && serviceType.Name.StartsWith(InterfacePrefix, StringComparison.Ordinal) ? 1 : 0;

			// Example: the interface IBackupService gives nameStartIndex 1 and suffix index 7, so
			// the length is 6 and the result is "Backup"; the class BackupService gives 0 and 6,
			// and also "Backup". A name without "Service" makes the index -1 and the length
			// negative, so Substring throws ArgumentOutOfRangeException.
			int serviceNameLength = serviceSuffixIndex - nameStartIndex;
			return serviceTypeName.Substring(nameStartIndex, serviceNameLength);
		}

		public static string GetCloudApplicationName<TCloudService>() where TCloudService : ICloudService
		{
			return GetCloudApplicationName(typeof(TCloudService));
		}

		public static string GetFullCloudServiceName<TCloudService>() where TCloudService : ICloudService
		{
			var serviceType = typeof(TCloudService);
			var appName = GetCloudApplicationName(serviceType);
			var serviceName = GetCloudServiceName(serviceType);

			return string.Format(CultureInfo.InvariantCulture, "fabric:/{0}/{1}", appName, serviceName);
		}

		/// <summary>
		/// Gets the specific address of given service under REST API, nested in reverse proxy
		/// </summary>
		public static string GetReverseProxyAddress<TCloudService>(this string reverseProxyBaseAddress)
			where TCloudService : ICloudService
		{
			// TrimEnd strips every trailing slash so the join adds exactly one; "base/" with
			// application App and service Backup yields "base/App/Backup".
			return string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2}", reverseProxyBaseAddress.TrimEnd('/'), GetCloudApplicationName<TCloudService>(), GetCloudServiceName<TCloudService>());
		}

		public static string GetFabricServiceName<TCloudService>()
			where TCloudService : ICloudService
		{
			return string.Format(CultureInfo.InvariantCulture, "fabric:/{0}/{1}", GetCloudApplicationName<TCloudService>(), GetCloudServiceName<TCloudService>());
		}

		public static string GetCloudApplicationName(Type serviceType)
		{

			if (!typeof(ICloudService).IsAssignableFrom(serviceType))
			{
				throw new InvalidOperationException("Only cloud service types can have application name.");
			}

			// With inherit set to true, the search covers base classes but not implemented
			// interfaces, so a class needs the attribute on itself or on a base class; only the
			// first match is used.
			var cloudApplicationAttribute = serviceType
				.GetCustomAttributes(typeof(CloudServiceContractAttribute), true)
				.Cast<CloudServiceContractAttribute>()
				.FirstOrDefault();

			if (null == cloudApplicationAttribute)
			{
				throw new InvalidOperationException("Application name was not specified in Cloud service contract.");
			}

			return cloudApplicationAttribute.ApplicationName;
		}

		public static string GetCloudServiceTypeName<TCloudService>()
			where TCloudService : ICloudService
		{
			// Example: IBackupService yields "BackupType".
			return GetCloudServiceName<TCloudService>() + ServiceTypeSuffix;
		}
	}
}
