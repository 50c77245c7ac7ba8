using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>Virtual box location.</summary>
    [Serializable]
    [DataContract(Name = "virtualBoxVirtualMachineLocation", Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType(typeof(VirtualBoxRemoteWindowsVirtualMachineLocation))]
    [KnownType(typeof(VirtualBoxRemoteLinuxVirtualMachineLocation))]
    public class VirtualBoxVirtualMachineLocation : VirtualMachineLocation
    {
        /// <summary>
        /// The export type string.
        /// </summary>
        private const string ExportTypeName = "Oracle VirtualBox";

        /// <summary> Initializes a new instance of the <see cref="VirtualBoxVirtualMachineLocation"/> class. </summary>
        public VirtualBoxVirtualMachineLocation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualBoxVirtualMachineLocation"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="name">The name.</param>
        /// <param name="uuid">The uuid. Generated if null.</param>
        public VirtualBoxVirtualMachineLocation(string path, string name, string uuid)
        {
            Path = path;
            Name = name;
            // A null uuid gets a fresh GUID string, so Uuid is never null after this constructor,
            // and two locations built with the same path and name still get different Uuid values.
            Uuid = uuid ?? Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualBoxVirtualMachineLocation"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="name">The name.</param>
        public VirtualBoxVirtualMachineLocation(string path, string name) : this(path, name, Guid.NewGuid().ToString())
        {
        }

        /// <summary>
        /// Gets a string that describes location including Name and Path.
        /// </summary>
        public override string Description
        {
            get
            {
                // This is built from Name and Path on every read. A value assigned through the
                // base setter, or read from the wire, is not what this getter returns.
                return string.Format(
                    VirtualizationLocalization.Culture,
                    VirtualizationLocalization.VmVMwareLocationDescription,
                    Name,
                    Path);
            }
        }

        /// <summary>
        /// Gets ExportType underlying property translated into display name.
        /// </summary>
        public override string DisplayExportTypeName
        {
            get
            {
                // Fixed text, the same under every culture, unlike Description.
                return ExportTypeName;
            }
        }

        /// <summary>
        /// Gets or sets the VM path.
        /// </summary>
        [DataMember(Name = "path")]
        public string Path { get; set; }

        /// <summary>
        /// Gets the directory separator char.
        /// </summary>
        public virtual char DirectorySeparator
        {
            get
            {
                // This follows the OS of the process running this code ('\\' on Windows). ToString
                // for the same Path and Name can therefore differ between hosts. The remote Linux
                // subclass pins it to '/'.
                return System.IO.Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Gets or sets the username
        /// </summary>
        [DataMember(Name = "username")]
        public string UserName { get; set; }

        /// <summary> Gets or sets the password. </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary> Gets or sets the credentials account id. </summary>
        [DataMember(Name = "credentialsAccountId")]
        public Guid CredentialsAccountId { get; set; }

        /// <summary>
        /// Gets or sets UUID
        /// </summary>
        [DataMember(Name = "uuid")]
        public string Uuid { get; set; }

        /// <summary>
        /// Determines whether the specified <see cref="VirtualBoxVirtualMachineLocation"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="VirtualBoxVirtualMachineLocation"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="VirtualBoxVirtualMachineLocation"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(VirtualBoxVirtualMachineLocation obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Equality is an ordinal, case-sensitive match of ToString. Uuid, credentials, host
            // and port are ignored, and a subclass instance with the same text counts as equal.
            return this.ToString() == obj.ToString();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // An empty Path yields an empty string whatever Name is, so all path-less locations
            // compare equal. Example on Windows: Path "D:\VMs", Name "web" gives "D:\VMs\web"; an
            // empty Name gives just "D:\VMs". A trailing separator on Path is not trimmed.
            return string.IsNullOrEmpty(Path)
                ? string.Empty
                : string.IsNullOrEmpty(Name)
                    ? Path
                    : string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", Path, DirectorySeparator, Name);
        }

        /// <inheritdoc/>
        public override bool EqualLocationExist(VirtualMachineLocation location)
        {
            // Unlike Equals, this ignores case and accepts any location type whose ToString
            // matches, such as another type whose Name equals this text.
            return base.EqualLocationExist(location) || ((location != null) && location.ToString().Equals(ToString(), StringComparison.OrdinalIgnoreCase));
        }

        /// <inheritdoc/>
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

            // A non-VirtualBox object becomes null here, and the typed overload then returns
            // false.
            return this.Equals(obj as VirtualBoxVirtualMachineLocation);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Hashes the same string that Equals compares, so equal instances share a hash code.
            return this.ToString().GetHashCode();
        }
    }

    /// <summary>
    /// The virtual box remote windows virtual machine location.
    /// </summary>
    [Serializable]
    [DataContract(Name = "virtualBoxRemoteWindowsVirtualMachineLocation", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VirtualBoxRemoteWindowsVirtualMachineLocation : VirtualBoxVirtualMachineLocation
    {
        /// <summary> Initializes a new instance of the <see cref="VirtualBoxRemoteWindowsVirtualMachineLocation"/> class. </summary>
        public VirtualBoxRemoteWindowsVirtualMachineLocation()
        {
        }

        /// <summary> Initializes a new instance of the <see cref="VirtualBoxRemoteWindowsVirtualMachineLocation"/> class. </summary>
        /// <param name="path">The path.</param>
        /// <param name="name">The name.</param>
        /// <param name="shareUserName">The share user name.</param>
        /// <param name="sharePassword">The share password.</param>
        public VirtualBoxRemoteWindowsVirtualMachineLocation(string path, string name, string shareUserName, string sharePassword) : this(path, name, shareUserName, sharePassword, Guid.NewGuid().ToString())
        {
        }

        /// <summary> Initializes a new instance of the <see cref="VirtualBoxRemoteWindowsVirtualMachineLocation"/> class. </summary>
        /// <param name="path">The path.</param>
        /// <param name="name">The name.</param>
        /// <param name="shareUserName">The share user name.</param>
        /// <param name="sharePassword">The share password.</param>
        /// <param name="uuid">The UUID.</param>
        public VirtualBoxRemoteWindowsVirtualMachineLocation(string path, string name, string shareUserName, string sharePassword, string uuid) : base(path, name, uuid)
        {
            ShareUserName = shareUserName;
            SharePassword = sharePassword;
        }

        /// <summary> Gets or sets the share username. </summary>
        [DataMember(Name = "shareUserName")]
        public string ShareUserName { get; set; }

        /// <summary> Gets or sets the share password. </summary>
        [DataMember(Name = "sharePassword")]
        public string SharePassword { get; set; }

        /// <summary> Gets or sets the share credentials account id. </summary>
        [DataMember(Name = "shareCredentialsAccountId")]
        public Guid ShareCredentialsAccountId { get; set; }
    }

    /// <summary>
    /// The virtual box remote linux virtual machine location.
    /// </summary>
    [Serializable]
    [DataContract(Name = "virtualBoxRemoteLinuxVirtualMachineLocation", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VirtualBoxRemoteLinuxVirtualMachineLocation : VirtualBoxVirtualMachineLocation
    {
        /// <summary>
        /// The default port.
        /// </summary>
        private const uint DefaultPort = 22;

        /// <summary>
        /// The default connection timeout in milliseconds.
        /// </summary>
        private const uint DefaultTimeout = 5000;

        /// <summary>Initializes a new instance of the <see cref="VirtualBoxRemoteLinuxVirtualMachineLocation"/> class.</summary>
        public VirtualBoxRemoteLinuxVirtualMachineLocation()
        {
            // These defaults apply only when a constructor runs. DataContractSerializer does not
            // run constructors, so a payload without port or timeout leaves both at 0.
            this.Port = DefaultPort;
            this.Timeout = DefaultTimeout;
        }

        /// <summary> Initializes a new instance of the <see cref="VirtualBoxRemoteLinuxVirtualMachineLocation"/> class. </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="path">
        /// The path.
        /// </param>
        public VirtualBoxRemoteLinuxVirtualMachineLocation(string name, string path) : base(path, name)
        {
            // This overload takes name before path, the reverse of the other constructors; base
            // still receives them as (path, name).
            this.Port = DefaultPort;
            this.Timeout = DefaultTimeout;
        }

        /// <summary> Initializes a new instance of the <see cref="VirtualBoxRemoteLinuxVirtualMachineLocation"/> class. </summary>
        /// <param name="path">The path.</param>
        /// <param name="name">The name.</param>
        /// <param name="host">The host.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="password">The password.</param>
        /// <param name="uuid">The UUID.</param>
        /// <param name="port">The port.</param>
        /// <param name="timeout">The timeout in milliseconds.</param>
        public VirtualBoxRemoteLinuxVirtualMachineLocation(
           string path,
           string name,
           string host,
           string userName,
           string password,
           string uuid, 
           uint port = DefaultPort,
           uint timeout = DefaultTimeout)
            : base(path, name, uuid)
        {
            this.Host = host;
            this.UserName = userName;
            this.Password = password;
            this.Port = port;
            this.Timeout = timeout;
        }

        /// <summary>
        /// Gets a string that describes location including Name, Host and Port.
        /// </summary>
        public override string Description
        {
            get
            {
                // Host and Port replace Path here; Path does not appear in this description.
                return string.Format(
                    VirtualizationLocalization.Culture,
                    VirtualizationLocalization.VmLinuxLocationDescription,
                    this.Name,
                    this.Host,
                    this.Port);
            }
        }

        /// <summary> Gets or sets the host. </summary>
        [DataMember(Name = "host")]
        public string Host { get; set; }

        /// <summary> Gets or sets the port. </summary>
        [DataMember(Name = "port")]
        public uint Port { get; set; }

        /// <summary> Gets or sets the timeout in milliseconds. </summary>
        [DataMember(Name = "timeout")]
        public uint Timeout { get; set; }

        /// <inheritdoc/>
        public override char DirectorySeparator
        {
            get
            {
                // The path lives on a remote Linux host, so '/' is used whatever OS runs this
                // code. Example: Path "/vms", Name "web" gives "/vms/web".
                return '/';
            }
        }
    }
}
