/*
 * Describes a Hyper-V export target: host address and port, the folder for virtual disks,
 * credentials, and extended VM parameters, all serialized as a data contract. Equals and
 * GetHashCode look only at Name, VirtualDisksLocation and HyperVServerAddress, ignoring case.
 * Locations that differ only in port, credentials or extended parameters are therefore equal.
 * EqualLocationExist applies a looser test that also ignores Name. UserName and Password are
 * marked with EncryptedConfigurationItem.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Resources;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    [Serializable]
    [DataContract(Name = "hyperVVirtualMachineLocation", Namespace = StringLiterals.ManagementApiNamespace)]
    public class HyperVVirtualMachineLocation : VirtualMachineLocation, IHyperVVirtualMachineLocation
    {
        /// <summary>
        /// Both constructors set this port. The parameterless one leaves ExtendedParameters null,
        /// whereas the three-argument one creates defaults.
        /// </summary>
        private const UInt32 DefaultHyperVPort = 8010;

        private static readonly string ExportTypeName = EnumLocalization.ExportType_HyperV;

        public HyperVVirtualMachineLocation()
        {
            Port = DefaultHyperVPort;
        }

        /// <summary>
        /// The disk folder is path joined with name. For example, D:\VMs and Web01 give
        /// D:\VMs\Web01. Path.Combine throws if either argument is null. The extended parameters
        /// start at generation 1 with no VHDX and no secure boot.
        /// </summary>
        public HyperVVirtualMachineLocation(String path, String name, String hyperVServerAddress)
        {
            Port = DefaultHyperVPort;
            HyperVServerAddress = hyperVServerAddress;
            VirtualDisksLocation = System.IO.Path.Combine(path, name);
            Name = name;
            ExtendedParameters = new HyperVExtendedParameters();
        }

        /// <summary>
        /// Fills the localized format with the server address first and the disk folder second;
        /// ToString returns this same text.
        /// </summary>
        public override String Description => String.Format(VirtualizationLocalization.Culture, VirtualizationLocalization.VmHyperVLocationDescription, HyperVServerAddress, VirtualDisksLocation);

        [DataMember(Name = "hyperVServerAddress")]
        public String HyperVServerAddress { get; set; }

        [DataMember(Name = "port")]
        public UInt32 Port { get; set; }

        [DataMember(Name = "virtualDisksLocation")]
        public String VirtualDisksLocation { get; set; }

        [DataMember(Name = "extendedParameters")]
        public HyperVExtendedParameters ExtendedParameters { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "userName")]
        public String UserName { get; set; }

        [DataMember(Name = "isVirtualStandBy")]
        public Boolean IsVirtualStandBy { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "password")]
        public String Password { get; set; }

        [DataMember(Name = "credentialsAccountId")]
        public Guid CredentialsAccountId { get; set; }

        [DataMember(Name = "useVirtualMachineConfigurationFiles")]
        public Boolean UseVirtualMachineConfigurationFiles { get; set; }

        [DataMember(Name = "snapshotsType")]
        public UserSnapshotType SnapshotsType { get; set; }

        
        public override string DisplayExportTypeName => ExportTypeName;


        [DebuggerStepThrough]
        public override String ToString() => Description;
        
        public Boolean Equals(HyperVVirtualMachineLocation other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // All three fields use ordinal case-insensitive comparison, so HOST1 and host1 match.
            // Port, credentials, ExtendedParameters and IsVirtualStandBy are not compared.
            return String.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase) &&
                String.Equals(other.VirtualDisksLocation, VirtualDisksLocation, StringComparison.OrdinalIgnoreCase) &&
                String.Equals(HyperVServerAddress, other.HyperVServerAddress, StringComparison.OrdinalIgnoreCase);
        }

        public override Boolean Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // This is an exact type check: an instance of a derived type is never equal through
            // this override, even when every compared field matches.
            if (obj.GetType() != typeof(HyperVVirtualMachineLocation))
            {
                return false;
            }
            return Equals((HyperVVirtualMachineLocation)obj);
        }

        /// <summary>
        /// Unlike Equals, Name is ignored here. Two locations with the same host and disk folder,
        /// for example host1 and D:\VMs\Web01, match whatever VM name each carries. A location of
        /// another type never matches.
        /// </summary>
        public override bool EqualLocationExist(VirtualMachineLocation location)
        {
            var hyperVLocation = location as HyperVVirtualMachineLocation;

            return hyperVLocation != null &&
                   (string.Equals(hyperVLocation.HyperVServerAddress, HyperVServerAddress, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(hyperVLocation.VirtualDisksLocation, VirtualDisksLocation, StringComparison.OrdinalIgnoreCase));
        }

        public override Int32 GetHashCode()
        {
            unchecked
            {
                // Upper-casing each string with the invariant culture before hashing lets
                // case-only variants such as Web01 and WEB01 hash alike, in line with the
                // case-insensitive Equals. A null field contributes 0.
                var hashCode = (Name != null ? Name.ToUpperInvariant().GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (HyperVServerAddress != null ? HyperVServerAddress.ToUpperInvariant().GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (VirtualDisksLocation != null ? VirtualDisksLocation.ToUpperInvariant().GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
