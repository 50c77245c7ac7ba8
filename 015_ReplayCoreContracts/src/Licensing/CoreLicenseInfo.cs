/*
 * Reports a core's license state to callers as a data contract. It covers the group key, license
 * and product type, portal contact times and the last portal response, pool sizes and consumption
 * for mixed, physical, virtual, virtual-machine and capacity pools, counts of protected machines,
 * and which pools are enabled. Every stored member is a plain settable property with no checks, so
 * any consistency between sizes, consumption and flags depends on whoever fills it. The one
 * computed member, IsVMOnlyLicense, derives from ProductType and has no DataMember, so it is never
 * written to the wire.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts;
namespace Replay.Core.Contracts.Licensing
{
    [DataContract(Name = "coreLicenseInfo", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    [Serializable]
    public class CoreLicenseInfo
    {
        [DataMember(Name = "groupKey")]
        public string GroupKey { get; set; }

        [DataMember(Name = "licenseStates")]
        public CoreLicenseStates LicenseStates { get; set; }

        [DataMember(Name = "licenseType")]
        public LicenseType LicenseType { get; set; }

        [DataMember(Name = "productType")]
        public ProductType ProductType { get; set; }

        /// <summary>
        /// With EmitDefaultValue false, the element is dropped when the value is null. A missing
        /// gracePeriod therefore means none was set, not a zero period.
        /// </summary>
        [DataMember(Name = "gracePeriod", EmitDefaultValue = false)]
        public TimeSpan? GracePeriod { get; set; }

        /// <summary>
        /// Result of the license portal session, typed by the portal's own data contracts.
        /// </summary>
        [DataMember(Name = "licensePortalResponse")]
        public PhoneHomeSessionResult LicensePortalResponse { get; set; }

        [DataMember(Name = "lastContactTimestamp")]
        public DateTime LastContactTimestamp { get; set; }

        [DataMember(Name = "nextContactTimestamp")]
        public DateTime NextContactTimestamp { get; set; }

        /// <summary>
        /// No member here enforces that the consumption or protected-machine counts below stay
        /// within these pool sizes.
        /// </summary>
        [DataMember(Name = "licensePoolSize")]
        public int LicensePoolSize { get; set; }

        [DataMember(Name = "virtualPoolSize")]
        public int VirtualPoolSize { get; set; }

        [DataMember(Name = "physicalPoolSize")]
        public int PhysicalPoolSize { get; set; }

        [DataMember(Name = "groupLicenseConsumption")]
        public int GroupLicenseConsumption { get; set; }

        [DataMember(Name = "physicalGroupLicenseConsumption")]
        public int PhysicalGroupLicenseConsumption { get; set; }

        [DataMember(Name = "virtualGroupLicenseConsumption")]
        public int VirtualGroupLicenseConsumption { get; set; }

        [DataMember(Name = "protectedMachinesCount")]
        public int ProtectedMachinesCount { get; set; }

        [DataMember(Name = "protectedPhysicalMachinesCount")]
        public int ProtectedPhysicalMachinesCount { get; set; }

        [DataMember(Name = "protectedVirtualMachinesCount")]
        public int ProtectedVirtualMachinesCount { get; set; }

        /// <summary>
        /// These three flags, together with IsCapacityPoolEnabled and IsVirtualMachinePoolEnabled,
        /// are independent booleans. Nothing here forces exactly one of them to be true.
        /// </summary>
        [DataMember(Name = "isMixedPoolEnabled")]
        public bool IsMixedPoolEnabled { get; set; }

        [DataMember(Name = "isPhysicalPoolEnabled")]
        public bool IsPhysicalPoolEnabled { get; set; }

        [DataMember(Name = "isVirtualPoolEnabled")]
        public bool IsVirtualPoolEnabled { get; set; }

        /// <summary>
        /// Determines if license is capacity, or id license and count pool.
        /// </summary>
        [DataMember(Name = "isCapacityPoolEnabled")]
        public bool IsCapacityPoolEnabled { get; set; }

        /// <summary>
        /// Omitted from the output when null, in the same way as GracePeriod.
        /// </summary>
        [DataMember(Name = "licenseTimeLeft", EmitDefaultValue = false)]
        public TimeSpan? LicenseTimeLeft { get; set; }

        /// <summary>
        /// Shows is this key capacity licensing or regular. Affects available info in various Core API request.
        /// </summary>
        [DataMember(Name = "isCapacityLicense")]
        public bool IsCapacityLicense { get; set; }

        [DataMember(Name = "capacityPool")]
        public int CapacityPool { get; set; }

        /// <summary>
        /// Capacity consumption is a double while CapacityPool is an int, so consumption can be
        /// fractional against a whole-number pool.
        /// </summary>
        [DataMember(Name = "capacityPoolConsumptionByThisCore")]
        public double CapacityPoolConsumptionByThisCore { get; set; }

        [DataMember(Name = "capacityPoolConsumption")]
        public double CapacityPoolConsumption { get; set; }

        [DataMember(Name = "licenseNumbers")]
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Arrays are required for web service serialization")]
        public LicenseNumbersCollection LicenseNumbers { get; set; }

        [DataMember(Name = "licensePortalResponseMessage")]
        public string LicensePortalResponseMessage { get; set; }

        /// <summary>
        /// Determines whether <see cref="ProductType"/> of license are <see cref="ProductType.VMProtection"/> or 
        /// <see cref="ProductType.VMFlex"/> License.
        /// </summary>
        public bool IsVMOnlyLicense
        {
            get
            {
                // True only for VMOnly and VMOnlyMSP; every other product type gives false.
                // Because it is not serialized, it is evaluated on whichever side reads
                // ProductType.
                return ProductType == ProductType.VMOnly || ProductType == ProductType.VMOnlyMSP;
            }
        }

        /// <summary>
        /// Gets or sets pool size for information providing reasons.
        /// </summary>
        [DataMember(Name = "virtualMachinePoolSize")]
        public int VirtualMachinePoolSize { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the virtual machine pool is enabled.
        /// </summary>
        [DataMember(Name = "isVirtualMachinePoolEnabled")]
        public bool IsVirtualMachinePoolEnabled { get; set; }

        [DataMember(Name = "protectedOnlyVirtualMachinesCount")]
        public int ProtectedOnlyVirtualMachinesCount { get; set; }

        [DataMember(Name = "groupVirtualMachineLicenseConsumption")]
        public int GroupVirtualMachineLicenseConsumption { get; set; }
    }
}
