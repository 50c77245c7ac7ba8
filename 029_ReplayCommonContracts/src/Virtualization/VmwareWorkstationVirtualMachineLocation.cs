/*
 * Describes a VMware Workstation export target by folder path and VM name, along with credentials,
 * hardware version and a secure boot flag, serialized as a data contract. FullTargetPath joins
 * path and name, and it drives ToString, Equals, GetHashCode and EqualLocationExist. Equals
 * compares it with case sensitivity, while EqualLocationExist ignores case and treats a missing
 * path as no match. ProxyProcessDescription is excluded from both binary and data contract
 * serialization.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Export;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Virtualization
{
    [Serializable]
    [DataContract(Name = "vmworkstationlocation", Namespace = StringLiterals.ManagementApiNamespace)]
    public class VmwareWorkstationVirtualMachineLocation : VirtualMachineLocation, IVmwareWorkstationVirtualMachineLocation
    {
        private const string ExportTypeName = "VMware Workstation";

        /// <summary>
        /// NonSerialized keeps this field out of binary serialization, and IgnoreDataMember on its
        /// property keeps it out of the data contract. After either round trip it is null.
        /// </summary>
        [NonSerialized] private VMProxyProcessDescription _proxyProcessDescription;

        public VmwareWorkstationVirtualMachineLocation()
        {
            Version = VmwareVersion.Default;
        }

        /// <summary>
        /// Path, Preallocate and Version have private setters, so only this class or
        /// deserialization can set them. Preallocate is never assigned here and stays false.
        /// </summary>
        public VmwareWorkstationVirtualMachineLocation(string path, string name, VmwareVersion version = VmwareVersion.Default)
        {
            Path = path;
            Name = name;
            Version = version;
        }

        public override String Description => String.Format(VirtualizationLocalization.Culture, VirtualizationLocalization.VmVMwareLocationDescription, Name, Path);

        [DataMember(Name = "username")]
        public String UserName { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "password")]
        public String Password { get; set; }

        [DataMember(Name = "path")]
        public String Path { get; private set; }

        [DataMember(Name = "preallocate")]
        public Boolean Preallocate { get; private set; }

        [DataMember(Name = "version")]
        public VmwareVersion Version { get; private set; }

        [DataMember(Name = "credentialsAccountId")]
        public Guid CredentialsAccountId { get; set; }

        [DataMember(Name = "secureBoot")]
        public Boolean SecureBoot { get; set; }

        [IgnoreDataMember]
        public VMProxyProcessDescription ProxyProcessDescription
        {
            get { return _proxyProcessDescription; }
            set { _proxyProcessDescription = value; }
        }

        /// <summary>
        /// This is null when Path is null or empty, and a null Name joins as empty. For example,
        /// C:\VMs with Name null gives C:\VMs, and with Web01 gives C:\VMs\Web01.
        /// </summary>
        public String FullTargetPath => !String.IsNullOrEmpty(Path) ? System.IO.Path.Combine(Path, Name ?? String.Empty) : null;

        public override string DisplayExportTypeName => ExportTypeName;

        [DebuggerStepThrough]
        public override String ToString() => $"{FullTargetPath}";

        public Boolean Equals(VmwareWorkstationVirtualMachineLocation other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // This is an ordinal, case-sensitive comparison, so C:\VMs\Web01 and c:\vms\web01
            // differ here even though EqualLocationExist matches them. Two locations with empty
            // Path both yield null and are equal.
            return Object.Equals(other.FullTargetPath, FullTargetPath);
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
            if (obj.GetType() != typeof(VmwareWorkstationVirtualMachineLocation))
            {
                return false;
            }
            return Equals((VmwareWorkstationVirtualMachineLocation)obj);
        }

        [SuppressMessage("Microsoft.Usage", "CA2303:Do not hardcode locale-specific strings as parameters",
        MessageId = "System.String.Format(System.String,System.Object[])")]
        public override Int32 GetHashCode() => ((FullTargetPath != null ? FullTargetPath.GetHashCode() : 0) * 397);

        public override Boolean EqualLocationExist(VirtualMachineLocation location)
        {
            VmwareWorkstationVirtualMachineLocation otherLocation = location as VmwareWorkstationVirtualMachineLocation;
            if (otherLocation == null)
            {
                return false;
            }

            // A location without a path never matches another, not even another one without a
            // path.
            if (String.IsNullOrEmpty(this.FullTargetPath) ||
                String.IsNullOrEmpty(otherLocation.FullTargetPath))
            {
                return false;
            }

            return this.FullTargetPath.Equals(otherLocation.FullTargetPath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
