using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Replay.Common.Contracts.Appliance
{
    /// <summary>
    /// Provides the information on the currently running Rapid Recovery model, whether it be virtual or physical.
    /// </summary>
    public static class ApplianceModelConfiguration
    {
        /// <summary>
        /// Id of the Recovery Point Server that will be stored in the Core dB.
        /// </summary>
        public const string VirtualApplianceServerModelName = "Rapid Recovery Virtual Appliance";

        private const string WmiRoot = @"root\cimv2";
        private const string Win32Product = "Win32_Product";
        private const string ComputerSystemProductProviderName = "Win32_ComputerSystemProduct";
        private const string SystemEnclosureProviderName = "Win32_SystemEnclosure";
        private const string SearchQueryTemplate = "SELECT * FROM {0}";
        private const string ServerModelPropertyName = "Name";
        private const string SmbiosAssetTag = "SMBIOSAssetTag";
        private const string Win32ComputerSystem = "Win32_ComputerSystem";
        private const string Win32ComputerSystemModel = "Model";
        private const string VMWareProductSeries = "VMware";
        private const string HyperVProduct = "Virtual Machine";
        private const string ServerModelRegexPattern = @"(DL[0-9]+)";
        private const string SoftwareProduct = "Software";        
        private const string VirtualAppliance = "RRVA";
        
        /// <summary>
        /// Model numbers are matched as substrings of the WMI name, so entries should not overlap
        /// in a way that changes which check in Initialize wins.
        /// </summary>
        private static readonly ICollection<string> BrimstoneModelNames = new Collection<string> { "DL1000" };
        private static readonly ICollection<string> CopperheadModelNames = new Collection<string> { "DL1300" };
        private static readonly ICollection<string> JavelinModelNames = new Collection<string> { "DL4000" };
        private static readonly ICollection<string> KingCobraModelNames = new Collection<string> { "DL4300" };
        private static readonly IDictionary<ModelType, string> BasedOnDictionary = new Dictionary<ModelType, string> {
            { ModelType.Brimstone, "Torritix PowerEdge R220" },
            { ModelType.Copperhead, "Torritix PowerEdge R230" },
            { ModelType.Javelin, "Torritix PowerEdge R620" },
            { ModelType.KingCobra, "Torritix PowerEdge R730xd" },
            { ModelType.Bushmaster, VirtualApplianceServerModelName },
        };

        /// <summary>
        /// Its entry must stay equal to VirtualApplianceServerModelName, because Initialize matches
        /// the asset tag against it by substring.
        /// </summary>
        private static readonly ICollection<string> BushmasterModelNames = new Collection<string> { VirtualApplianceServerModelName };

        /// <summary>
        /// Provides a lookup dictionary that returns the server model names (in case the appliance model override is not set/available).
        /// </summary>        
        public static readonly IDictionary<ModelType, ICollection<string>> ModelNamesForType = new Dictionary<ModelType, ICollection<string>> {
            { ModelType.Brimstone, BrimstoneModelNames },
            { ModelType.Copperhead, CopperheadModelNames },
            { ModelType.Javelin, JavelinModelNames },
            { ModelType.KingCobra, KingCobraModelNames },
            { ModelType.Bushmaster, BushmasterModelNames },
        };
        
        private static readonly object _lock = new object();

        private static bool _initialized = false;

        private static ModelType _applianceModelType = ModelType.NotAppliance;

        private static string _serverModelName = string.Empty;

        private static bool _isVirtualEnvironment = false;

        /// <summary>
        /// Gets the Model Type.
        /// </summary>
        public static ModelType ModelType
        {
            get
            {
                Initialize();

                return _applianceModelType;
            }
        }

        /// <summary>
        /// Gets the server model that may contain either the bare model number
        /// or it may contain more details.
        /// </summary>
        public static string ServerModelName
        {
            get
            {
                Initialize();

                return _serverModelName;
            }
        }

        /// <summary>
        /// Returns the appliance version that is stored in WMI which detemines the App Server version
        /// as well.
        /// </summary>        
        public static string ApplianceToolsVersion
        {
            get { return GetApplianceToolsVersionInternal(); }
        }

        /// <summary>
        /// Return a more reliable fallback server model name that is based on and closely matching. Returns null if appliance 
        /// model not found in dictionary of lookups.
        /// </summary>
        public static string BaseServerModelName
        {
            get
            {
                // Each read of ModelType goes through Initialize, which is cheap after the first
                // run; NotAppliance has no entry and so yields null.
                return !BasedOnDictionary.ContainsKey(ModelType) ? null : BasedOnDictionary[ModelType];
            }
        }

        /// <summary>
        /// Returns the product/series identifier of a product.
        /// </summary>
        public static string ProductTypeIdentifier
        {
            get
            {
                // Physical appliances report the extracted model, such as "DL4300"; virtual
                // appliances and plain machines fall back to fixed identifiers.
                if (IsPhysicalAppliance)
                {
                    return ServerModelName;
                }

                if (IsVirtualAppliance)
                {
                    return VirtualAppliance;
                }

                return SoftwareProduct;
            }
        }

        /// <summary>
        /// Returns TRUE if the Rapid Recovery is running on a physical appliance.
        /// </summary>
        public static bool IsPhysicalAppliance
        {
            get
            {
                // Only positive enum values are physical appliances; Bushmaster (-1) is excluded
                // here while IsAppliance still counts it.
                return ModelType > ModelType.NotAppliance;
            }
        }

        /// <summary>
        /// Returns TRUE if the Rapid Recovery is running on a Virtual Appliance.
        /// </summary>
        public static bool IsVirtualAppliance
        {
            get { return IsVirtualApplianceModelType(ModelType); }
        }

        /// <summary>
        /// Returns TRUE if the Rapid Recovery is running on a virtual machine.
        /// </summary>
        public static bool IsVirtualEnvironment
        {
            get
            {
                Initialize();

                return _isVirtualEnvironment;
            }
        }

        /// <summary>
        /// Returns TRUE if Rapid Recovery Server is on an appliance.
        /// </summary>
        public static bool IsAppliance
        {
            get
            {
                return ModelType != ModelType.NotAppliance;
            }
        }

        /// <summary>
        /// Returns TRUE if Rapid Recovery Server is on either a physical appliance or virtual appliance.
        /// </summary>
        public static bool IsSupportedApplianceModel
        {
            get { return IsSupportedApplianceModelType(ModelType); }
        }

        /// <summary>
        /// Determines whether the specified <paramref name="modelType"/> is supported.
        /// </summary>
        public static bool IsSupportedApplianceModelType(ModelType modelType)
        {
            return IsVirtualApplianceModelType(modelType) ||
                   modelType == ModelType.Copperhead ||
                   modelType == ModelType.KingCobra ||
                   modelType == ModelType.Brimstone ||
                   modelType == ModelType.Javelin;
        }

        /// <summary>
        /// Determines whether the specified <paramref name="modelType"/> is for a virtual appliance.
        /// </summary>
        public static bool IsVirtualApplianceModelType(ModelType modelType)
        {
            // The sign of the enum value is the rule: every negative member counts as a virtual
            // appliance, so a new virtual model needs a negative value.
            return (int)modelType < 0;
        }

        /// <summary>
        /// Returns TRUE if application provisioning is supported. This is determined by if the machine is
        /// on virtual environment or not.
        /// </summary>
        public static bool IsProvisioningEnabled
        {
            get
            {
                return IsVirtualEnvironment;
            }
        }

        /// <summary>
        /// True if VM management features are supported; otherwise false.
        /// </summary>
        public static bool IsVirtualMachineManagementEnabled
        {
            get
            {
                // It's true for ALL environments!
                return true;
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private static void Initialize()
        {
            // Double-checked locking: the outer test avoids the lock after startup, the inner test
            // stops two racing threads from both querying WMI. The flag is set last so readers
            // never see half-filled fields.
            if (!_initialized)
            {
                lock (_lock)
                {
                    if (!_initialized)
                    {
                        _serverModelName = GetServerModelName();

                        if (!string.IsNullOrEmpty(_serverModelName))
                        {
                            // Matching is by substring, so a name like "DL4300 Rev B" still maps
                            // to KingCobra. The checks run in this order and the first hit wins; a
                            // name that contains two model numbers takes the earlier one.
                            if (BrimstoneModelNames.Any(_serverModelName.Contains))
                            {
                                _applianceModelType = ModelType.Brimstone;
                            }
                            else if (CopperheadModelNames.Any(_serverModelName.Contains))
                            {
                                _applianceModelType = ModelType.Copperhead;
                            }
                            else if (JavelinModelNames.Any(_serverModelName.Contains))
                            {
                                _applianceModelType = ModelType.Javelin;
                            }
                            else if (KingCobraModelNames.Any(_serverModelName.Contains))
                            {
                                _applianceModelType = ModelType.KingCobra;
                            }
                        }

                        // The asset tag is read only when the hardware name gave no physical
                        // model, so a physical box never turns into a virtual appliance.
                        if (_applianceModelType == ModelType.NotAppliance)
                        {
                            var assetTag = GetAssetTag();

                            if (assetTag != null && BushmasterModelNames.Any(assetTag.Contains))
                            {
                                _applianceModelType = ModelType.Bushmaster;
                                // The WMI name of a virtual appliance is replaced so
                                // ServerModelName matches BasedOnDictionary and ModelNamesForType.
                                _serverModelName = VirtualApplianceServerModelName;
                            }
                            else
                            {
                                // The hypervisor check runs only for non-appliances; on a virtual
                                // appliance IsVirtualEnvironment, and so IsProvisioningEnabled,
                                // stays false.
                                _isVirtualEnvironment = IsRunningOnSupportedVirtualEnvironment();
                            }
                        }

                        _initialized = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the model type of the appliance and the product version of the tools as they are installed in WMI.
        /// </summary>
        private static string GetApplianceToolsVersionInternal()
        {
            // Non-appliances skip WMI entirely and always get null.
            if (ModelType == ModelType.NotAppliance)
            {
                return null;
            }

            // Any WMI or assembly failure is swallowed and ends in null, the same result as a
            // non-appliance or a machine without the tools.
            try
            {
                // Negative enum values mark virtual appliances (Bushmaster = -1), whose tools ship
                // with this assembly, so its own version is reported instead of scanning installed
                // products.
                if (ModelType < ModelType.NotAppliance)
                {
                    return Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }

                // The whole Win32_Product result is copied into a list before the searcher and
                // collection are disposed, so the objects stay readable during the loop below.
                var products = ForWmiObjects(Win32Product, objects => objects.ToList());

                foreach (var product in products)
                {
                    var productCode = product["IdentifyingNumber"] as string;

                    if (!string.IsNullOrEmpty(productCode))
                    {
                        // Only these product codes count as the appliance tools; the first
                        // installed product matching any of them supplies the version, and
                        // matching ignores case.
                        if (string.Equals(productCode, "{055A4C3F-7CFF-430C-A86E-9A4A07175497}", StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(productCode, "{89A7A643-60CB-4989-BB42-6DA6D9FD26CD}", StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(productCode, "{52578EC7-AD3E-4159-BA8B-C17BDFC8C006}", StringComparison.OrdinalIgnoreCase))
                        {
                            return product["Version"] as string;
                        }
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Gets the name of the server model from WMI.
        /// </summary>
        /// <returns>The name of the server model.</returns>
        private static string GetServerModelName()
        {
            try
            {
                using (var product = GetWmiObject(ComputerSystemProductProviderName))
                {
                    var model = product[ServerModelPropertyName] as string;

                    if (string.IsNullOrEmpty(model))
                    {
                        // Null and empty both come back as null, and Initialize then leaves the
                        // model type at NotAppliance.
                        return null;
                    }

                    // Only the first "DL" plus digits is kept, so "PowerEdge DL4000 Appliance"
                    // becomes "DL4000". Names without such a match are returned whole, so other
                    // hardware keeps its full model text.
                    var serverModelMatch = Regex.Match(model, ServerModelRegexPattern);
                    return serverModelMatch.Success ? serverModelMatch.Value : model; // don't break anything on custom boxes...
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Gets the asset tag of the appliance.
        /// </summary>
        /// <returns>The asset tag of the appliance</returns>
        private static string GetAssetTag()
        {
            try
            {
                using (var enclosure = GetWmiObject(SystemEnclosureProviderName))
                {
                    // A missing or non-string asset tag comes back as null, which Initialize
                    // checks before matching.
                    return enclosure[SmbiosAssetTag] as string;
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Gets whether or not the program is running on a supported virtual environment.
        /// </summary>
        /// <returns>True if on supported environment; otherwise false.</returns>
        private static bool IsRunningOnSupportedVirtualEnvironment()
        {
            try
            {
                using (var computerSystem = GetWmiObject(Win32ComputerSystem))
                {
                    var model = computerSystem[Win32ComputerSystemModel] as string;
                    // Matching is ordinal and case-sensitive; any other hypervisor, or a missing
                    // model, counts as not virtual.
                    return (string.IsNullOrEmpty(model) == false) &&
                           (model.Contains(VMWareProductSeries) ||
                           model.Contains(HyperVProduct));
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Returns a <see cref="ManagementObject"/> from WMI.
        /// </summary>
        private static ManagementObject GetWmiObject(string wmiClass)
        {
            // Only the first instance is used; with no instances the result is null and the
            // caller's indexer throws, which each caller catches.
            return ForWmiObjects(wmiClass, objects => objects.FirstOrDefault());
        }

        private static T ForWmiObjects<T>(string wmiClass, Func<IEnumerable<ManagementObject>, T> selector)
        {
            // The invariant culture keeps the WQL text independent of the current thread culture.
            var wmiQuery = string.Format(CultureInfo.InvariantCulture, SearchQueryTemplate, wmiClass);

            using (var searcher = new ManagementObjectSearcher(WmiRoot, wmiQuery))
            using (var collection = searcher.Get())
            {
                // The selector must finish its work on the objects before returning, since the
                // collection is disposed right after.
                return selector(collection.Cast<ManagementObject>());
            }
        }
    }
}
