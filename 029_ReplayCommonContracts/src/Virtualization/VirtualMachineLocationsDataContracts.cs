using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Replay.Common.Contracts.Metadata.Network;
using Replay.Common.Contracts.Virtualization.Azure;
using Replay.Common.Contracts.Virtualization.HyperV;

namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    /// Describes the status of a virtual machine configuration setup.
    /// </summary>
    [Serializable]
    [DataContract(Name = "configurationSetupStatus", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ConfigurationSetupStatus
    {
        /// <summary>
        /// Gets or sets the reason of the failure; null if none.
        /// </summary>
        public Exception FailureReason
        {
            get
            {
                // Deserializes on every read, so each call returns a new exception instance;
                // ConfigurationSetupSucceeded pays the same cost. Compare results by content, not
                // by reference.
                Exception failureReason = null;
                if (FailureReasonSerialized != null)
                {
                    // The binder limits which types the stored bytes may name. Any other type
                    // makes Deserialize throw SerializationException instead of returning null.
                    var formatter = new BinaryFormatter { Binder = new ExceptionSerializationBinder() };
                    using (var stream = new MemoryStream(FailureReasonSerialized))
                    {
                        failureReason = (Exception)formatter.Deserialize(stream);
                    }
                }

                return failureReason;
            }

            set
            {
                // Null clears the stored bytes, so the getter returns null and no failure is
                // reported.
                if (value == null)
                {
                    FailureReasonSerialized = null;
                    return;
                }

                using (var stream = new MemoryStream())
                {
                    // The exception and everything it references must be serializable, or
                    // Serialize throws and the previous bytes stay in place. A value stored here
                    // reads back only if every type in its graph passes
                    // ExceptionSerializationBinder; an exception holding a List<string>, for
                    // example, is stored, but the getter then throws.
                    var formatter = new BinaryFormatter();
                    formatter.Serialize(stream, value);
                    FailureReasonSerialized = stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the configuration was provided and no failure occurred.
        /// </summary>
        public bool ConfigurationSetupSucceeded
        {
            get
            {
                // Both parts are required: ConfigurationProvided being false means not succeeded,
                // even with no failure recorded.
                return ConfigurationProvided && FailureReason == null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the configuration was provided.
        /// </summary>
        [DataMember(Name = "configurationProvided")]
        public bool ConfigurationProvided { get; set; }

        /// <summary>
        /// Gets or sets the serialized failure reason.
        /// </summary>
        [DataMember(Name = "failureReasonSerialized")]
        private byte[] FailureReasonSerialized { get; set; }

        /// <summary>
        /// Restricts deserialization of the failure reason to exception types and the types they are built from.
        /// </summary>
        private sealed class ExceptionSerializationBinder : SerializationBinder
        {
            /// <summary>
            /// The names of non-exception reference types that an exception is serialized with.
            /// </summary>
            private static readonly HashSet<string> AllowedTypeNames = new HashSet<string>(StringComparer.Ordinal)
            {
                "System.Collections.ListDictionaryInternal",
                "System.Runtime.Serialization.SafeSerializationManager"
            };

            /// <inheritdoc />
            public override Type BindToType(string assemblyName, string typeName)
            {
                // throwOnError is false, so an unresolvable name comes back as null and ends in
                // the SerializationException below. The two parts are joined as "type, assembly",
                // e.g. "System.InvalidOperationException, mscorlib".
                var type = Type.GetType(string.Format(CultureInfo.InvariantCulture, "{0}, {1}", typeName, assemblyName), false);
                // Accepted types are non-generic exception types, value types, string and the two
                // listed framework types (ListDictionaryInternal backs Exception.Data). Generic
                // types are refused even when they derive from Exception.
                if (type != null &&
                    !type.IsGenericType &&
                    (typeof(Exception).IsAssignableFrom(type) ||
                     type.IsValueType ||
                     type == typeof(string) ||
                     AllowedTypeNames.Contains(type.FullName)))
                {
                    return type;
                }

                // Throwing rather than returning null aborts deserialization of the whole failure
                // reason.
                throw new SerializationException(string.Format(CultureInfo.InvariantCulture, "Type '{0}' is not allowed.", typeName));
            }
        }
    }

    /// <summary>
    /// A collection of Amazon EC2 security group IDs.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "securitygroups", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EC2SecurityGroupsCollection : Collection<string>
    {
    }

    /// <summary>
    /// Contains data for Amazon EC2 location.
    /// </summary>
    [Serializable]
    [DataContract(Name = "ec2location", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EC2VirtualMachineLocation : VirtualMachineLocation, IEC2VirtualMachineLocation
    {
        /// <summary>
        /// The export type string.
        /// </summary>
        private const string ExportTypeName = "Amazon EC2";

        /// <summary> Initializes a new instance of the <see cref="EC2VirtualMachineLocation"/> class. </summary>
        public EC2VirtualMachineLocation()
        {
        }

        /// <summary> Initializes a new instance of the <see cref="EC2VirtualMachineLocation"/> class. </summary>
        /// <param name="cloudAccountId">The cloud account id.</param>
        /// <param name="vpcId">The virtual private cloud id.</param>
        /// <param name="copyUserData">Whether to copy the user data.</param>
        /// <param name="terminationProtection">Whether to enable termination protection.</param>
        /// <param name="terminateOnShutdown">Whether to terminate the instance on shutdown.</param>
        /// <param name="enableCloudwatch">Whether to enable CloudWatch.</param>
        /// <param name="virtualMachineName">The virtual machine name.</param>
        public EC2VirtualMachineLocation(
            string cloudAccountId,
            string vpcId,
            bool copyUserData,
            bool terminationProtection,
            bool terminateOnShutdown,
            bool enableCloudwatch,
            string virtualMachineName)
        {
            CloudAccountId = cloudAccountId;
            VirtualPrivateCloudId = vpcId;
            CopyUserData = copyUserData;
            EnableTerminationProtection = terminationProtection;
            EnableCloudwatch = enableCloudwatch;
            TerminateOnShutdown = terminateOnShutdown;
            // Name is the inherited member. Together with VirtualPrivateCloudId, it is all that
            // Equals and GetHashCode look at.
            Name = virtualMachineName;
        }

        /// <summary>
        /// Gets a string that describes location including Name and virtual private cloud id.
        /// </summary>
        public override string Description
        {
            get
            {
                return string.Format(
                    VirtualizationLocalization.Culture,
                    VirtualizationLocalization.VmEc2LocationDescription,
                    Name,
                    VirtualPrivateCloudId);
            }
        }

        /// <summary> Gets or sets the credential access id. </summary>
        [DataMember(Name = "credentialAccessId")]
        [Obsolete("use cloudAccountId")]
        public string CredentialAccessId { get; set; }

        /// <summary> Gets or sets a value indicating whether to copy the user data. </summary>
        [DataMember(Name = "copyUserData")]
        public bool CopyUserData { get; set; }

        /// <summary> Gets or sets a value indicating whether termination protection is enabled. </summary>
        [DataMember(Name = "terminationProtection")]
        public bool EnableTerminationProtection { get; set; }

        /// <summary> Gets or sets a value indicating whether the instance is terminated on shutdown. </summary>
        [DataMember(Name = "terminateOnShutdown")]
        public bool TerminateOnShutdown { get; set; }

        /// <summary> Gets or sets a value indicating whether CloudWatch is enabled. </summary>
        [DataMember(Name = "cloudWatch")]
        public bool EnableCloudwatch { get; set; }

        /// <summary> Gets or sets the virtual private cloud id. </summary>
        [DataMember(Name = "vpcId")]
        public string VirtualPrivateCloudId { get; set; }

        /// <summary> Gets or sets the security group ids. </summary>
        [DataMember(Name = "securityGroups")]
        public EC2SecurityGroupsCollection SecurityGroupIds { get; set; }

        /// <summary> Gets or sets the cloud account id. </summary>
        [DataMember(Name = "cloudAccountId", Order = 1)]
        public string CloudAccountId { get; set; }

        /// <summary>
        /// Gets ExportType underlying property translated into display name.
        /// </summary>
        public override string DisplayExportTypeName
        {
            get
            {
                return ExportTypeName;
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // A null Name formats as an empty string, matching the base ToString.
            return string.Format(CultureInfo.InvariantCulture, "{0}", Name);
        }

        /// <summary>
        /// Gets a value indicating whether other is equal to the current object.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// <c>true</c> if other is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(EC2VirtualMachineLocation other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Static object.Equals treats two nulls as equal and compares strings ordinally and
            // case-sensitively. Account, security groups and flags are ignored.
            return Equals(other.VirtualPrivateCloudId, VirtualPrivateCloudId) && Equals(other.Name, Name);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type match: a subclass instance is never equal, even with the same Name and
            // VPC, which keeps Equals symmetric.
            if (obj.GetType() != typeof(EC2VirtualMachineLocation))
            {
                return false;
            }

            return Equals((EC2VirtualMachineLocation)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked lets the multiply by 397 wrap on overflow rather than throw in a
                // checked build. A null field contributes 0. Example: Name hash 10 and VPC hash 3
                // give (10*397)^3 = 3970^3 = 3969.
                return ((Name != null ? Name.GetHashCode() : 0) * 397) ^ (VirtualPrivateCloudId != null ? VirtualPrivateCloudId.GetHashCode() : 0);
            }
        }
    }

    /// <summary>
    /// A VMware ESXi virtual machine configuration file.
    /// </summary>
    [Serializable]
    [DataContract(Name = "esxVirtualMachineConfigurationFile", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxVirtualMachineConfigurationFile : VirtualMachineConfigurationFile
    {
        /// <summary> Gets or sets the file type. </summary>
        [DataMember(Name = "fileType", Order = 1)]
        public EsxConfigurationFileType FileType { get; set; }
    }

    /// <summary>
    /// A collection of virtual disks.
    /// </summary>
    [CollectionDataContract(Name = "virtualDisks", ItemName = "virtualDisk", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VirtualDiskCollection : Collection<string>
    {
    }

    /// <summary>
    /// A virtual disk together with its snapshots.
    /// </summary>
    [Serializable]
    [DataContract(Name = "virtualDiskWithSnapshots", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VirtualDiskWithSnapshots
    {
        /// <summary> Initializes a new instance of the <see cref="VirtualDiskWithSnapshots"/> class. </summary>
        public VirtualDiskWithSnapshots()
        {
            // Constructors do not run under DataContractSerializer. A deserialized instance with
            // no snapshots element therefore has Snapshots null, not empty.
            Snapshots = new List<string>();
        }

        /// <summary> Gets or sets the full name of the disk. </summary>
        [DataMember(Name = "fullName")]
        public string FullName { get; set; }

        /// <summary> Gets or sets the snapshots. </summary>
        [DataMember(Name = "snapshots")]
        public ICollection<string> Snapshots { get; set; }
    }

    /// <summary>
    /// A collection of virtual disks with snapshots.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "virtualDiskWithSnapshotsCollection", ItemName = "virtualDiskWithSnapshots", Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class VirtualDiskWithSnapshotsCollection : Collection<VirtualDiskWithSnapshots>
    {
    }

    /// <summary>
    /// A virtual machine configuration file.
    /// </summary>
    [Serializable]
    [DataContract(Name = "virtualMachineConfigurationFile", Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType(typeof(HyperVVirtualMachineConfigurationFile))]
    [KnownType(typeof(EsxVirtualMachineConfigurationFile))]
    public class VirtualMachineConfigurationFile
    {
        /// <summary> Gets or sets the file name. </summary>
        [DataMember(Name = "fileName", Order = 1)]
        public string FileName { get; set; }

        /// <summary> Gets or sets the file content. </summary>
        [DataMember(Name = "data", Order = 2)]
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// A collection of virtual machine configuration files.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "virtualMachineConfigurationFiles", ItemName = "virtualMachineConfigurationFile", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VirtualMachineConfigurationFileCollection : Collection<VirtualMachineConfigurationFile>
    {
        /// <summary>
        /// The metadata name for Hyper-V configuration files.
        /// </summary>
        public const string HyperVMetadataName = "HyperVVirtualMachineConfigurationFiles";

        /// <summary>
        /// The metadata name for ESXi configuration files.
        /// </summary>
        public const string EsxMetadataName = "EsxVirtualMachineConfigurationFiles";
    }

    /// <summary>
    /// The base class for virtual machine locations.
    /// </summary>
    [Serializable]
    [DataContract(Name = "virtualMachineLocation", Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType(typeof(VmwareWorkstationVirtualMachineLocation))]
    [KnownType(typeof(VmwareEsxVirtualMachineLocation))]
    [KnownType(typeof(EC2VirtualMachineLocation))]
    [KnownType(typeof(HyperVVirtualMachineLocation))]
    [KnownType(typeof(VirtualBoxVirtualMachineLocation))]
    [KnownType(typeof(VirtualBoxRemoteWindowsVirtualMachineLocation))]
    [KnownType(typeof(VirtualBoxRemoteLinuxVirtualMachineLocation))]
    [KnownType(typeof(WindowsAzureVirtualMachineLocation))]
    [KnownType(typeof(WindowsAzureRmVirtualMachineLocation))]
    public abstract class VirtualMachineLocation : IVirtualMachineLocation
    {
        /// <summary>
        /// Gets ExportType underlying property translated into display name.
        /// </summary>
        public abstract string DisplayExportTypeName { get; }

        /// <summary> Gets or sets the description. </summary>
        [DataMember(Name = "description")]
        public virtual string Description { get; set; }

        /// <summary> Gets or sets the name. </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary> Gets or sets the network adapters. </summary>
        [DataMember(Name = "networkAdapters")]
        public virtual NetworkAdapterCollection NetworkAdapters { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Never returns null; the VirtualBox and EC2 locations override this.
            return Name ?? string.Empty;
        }

        /// <summary>
        /// Determines whether the specified location is the same as this one.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns><c>true</c> if the locations are the same; otherwise, <c>false</c>.</returns>
        public virtual bool EqualLocationExist(VirtualMachineLocation location)
        {
            // The base answer is always false; only overrides can report a match, such as the
            // VirtualBox one by case-insensitive ToString.
            return false;
        }
    }

    /// <summary>
    /// A collection of network adapter types.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "networkAdapterTypes", ItemName = "adapterType", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class NetworkAdapterTypeCollection : Collection<string>
    {
        /// <summary> Initializes a new instance of the <see cref="NetworkAdapterTypeCollection"/> class. </summary>
        public NetworkAdapterTypeCollection()
        {
        }

        /// <summary> Initializes a new instance of the <see cref="NetworkAdapterTypeCollection"/> class. </summary>
        /// <param name="list">The adapter types.</param>
        public NetworkAdapterTypeCollection(string[] list) : base(list)
        {
        }
    }

    /// <summary>
    /// A collection of virtual networks.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "virtualNetworks", ItemName = "virtualNetwork", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VirtualNetworksCollection : Collection<string>
    {
        /// <summary> Initializes a new instance of the <see cref="VirtualNetworksCollection"/> class. </summary>
        public VirtualNetworksCollection()
        {
        }

        /// <summary> Initializes a new instance of the <see cref="VirtualNetworksCollection"/> class. </summary>
        /// <param name="list">The virtual networks.</param>
        public VirtualNetworksCollection(string[] list) : base(list)
        {
        }
    }
}
