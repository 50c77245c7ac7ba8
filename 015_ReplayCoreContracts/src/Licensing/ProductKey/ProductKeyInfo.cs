/*
 * Holds what a parsed product key grants: a key id, an enterprise flag, the product type, sizes
 * and enabled flags for the mixed, physical, virtual and virtual-machine pools, and the underlying
 * license key. All values are set once through the constructor and exposed read-only.
 * IsPhoneHomeKey and IsCapacityLicense are derived on each read, from LicenseKey and from an
 * attribute on the product type's enum member respectively.
 */
using System.Linq;
using Replay.Core.Contracts.Licensing;
using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts;

namespace Replay.Core.Contracts.Licensing.ProductKey
{
    public class ProductKeyInfo
    {
        public ProductKeyInfo(int groupId, bool enterpriseLicense, short mixedPool, short physicalPool, 
            short virtualPool, ProductType productType, bool isMixedPoolEnabled, bool isPhysicalPoolEnabled, 
            bool isVirtualPoolEnabled, LicenseKey licenseKey, short virtualMachinePool, bool isVirtualMachinePoolEnabled)
        {
            // The groupId argument is stored as KeyId.
            KeyId = groupId;
            EnterpriseLicense = enterpriseLicense;
            MixedPool = mixedPool;
            PhysicalPool = physicalPool;
            VirtualPool = virtualPool;
            ProductType = productType;
            IsMixedPoolEnabled = isMixedPoolEnabled;
            IsPhysicalPoolEnabled = isPhysicalPoolEnabled;
            IsVirtualPoolEnabled = isVirtualPoolEnabled;
            LicenseKey = licenseKey;
            VirtualMachinePool = virtualMachinePool;
            IsVirtualMachinePoolEnabled = isVirtualMachinePoolEnabled;
        }

        /// <summary>
        /// Lets derived classes start from an existing instance by passing each of its twelve
        /// values back through the main constructor.
        /// </summary>
        protected ProductKeyInfo(ProductKeyInfo productKeyInfo) :
             this(
             productKeyInfo.KeyId, productKeyInfo.EnterpriseLicense, productKeyInfo.MixedPool, productKeyInfo.PhysicalPool,
             productKeyInfo.VirtualPool, productKeyInfo.ProductType, productKeyInfo.IsMixedPoolEnabled, productKeyInfo.IsPhysicalPoolEnabled,
             productKeyInfo.IsVirtualPoolEnabled, productKeyInfo.LicenseKey, productKeyInfo.VirtualMachinePool, productKeyInfo.IsVirtualMachinePoolEnabled)
        {
        }

        public int KeyId { get; private set; }

        public bool EnterpriseLicense { get; private set; }

        public short MixedPool { get; private set; }

        public short PhysicalPool { get; private set; }

        public short VirtualPool { get; private set; }

        public ProductType ProductType { get; private set; }

        public bool IsMixedPoolEnabled { get; private set; }

        public bool IsPhysicalPoolEnabled { get; private set; }

        public bool IsVirtualPoolEnabled { get; private set; }

        public LicenseKey LicenseKey { get; private set; }

        /// <summary>
        /// With no LicenseKey the key counts as phone-home; otherwise the license key's own flag
        /// decides.
        /// </summary>
        public bool IsPhoneHomeKey { get { return LicenseKey == null || LicenseKey.IsPhoneHomeKey; } }

        public bool IsCapacityLicense
        {
            get
            {
                
                // Finds the enum field whose name matches the current ProductType and reads its
                // LicenseModelAttribute, ignoring inherited attributes. A product type without the
                // attribute counts as not capacity based.
                var status = ProductType.GetType().GetMember(ProductType.ToString())[0].GetCustomAttributes
                (typeof(LicenseModelAttribute), false).FirstOrDefault() as LicenseModelAttribute;

                return status != null && status.LicenseModel == LicenseModelDefinition.CapacityBased;
            }
        }

        /// <summary>
        /// Gets virtual machines pool size.
        /// </summary>
        public short VirtualMachinePool { get; private set; }

        /// <summary>
        /// Gets or sets flag which indiactes whether is virtual machine pool enabled or not.
        /// </summary>
        public bool IsVirtualMachinePoolEnabled { get; private set; }
    }
}
