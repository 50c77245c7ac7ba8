using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts;
using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// Contains configuration which is used during O3E Server deployment.
    /// </summary>
    [Serializable]
    [DataContract(Name = "o3ePhantomDeployConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType(typeof(O3EDeployConfigurationLinux))]
    [KnownType(typeof(O3EDeployConfigurationWindows))]
    public class O3EDeployConfigurationBase
    {
        #region Constructors

        /// <summary>
        /// The default key length is set here, and only this constructor sets it. The
        /// ToWindowsConfiguration, ToLinuxConfiguration and CreateUpgradeConfiguration copies
        /// therefore get 20 from the new object's constructor, not the source's value.
        /// </summary>
        public O3EDeployConfigurationBase()
        {
            KeyLength = 20;
        }

        #endregion

        #region Properties

        /// <summary>Name of host with OS.     </summary>
        /// <value>The name of the VMWare host.</value>
        [DataMember(Name = "host")]
        public string HostName { get; set; }

        public string FullUserName
        {
            get
            {
                if (!string.IsNullOrEmpty(Domain))
                {
                    return Domain + "\\" + UserName;
                }
                return UserName;
            }
        }

        /// <summary>
        /// Derived from the parsed user name, so for login "CORP\admin" this is "rradmin". A null
        /// or blank login gives just "rr".
        /// </summary>
        public string O3EUserName
        {
            get { return "rr" + UserName; }
        }

        /// <summary>Name of user with administrative privileges on host.     </summary>
        /// <value>The name of the user.</value>
        [DataMember(Name = "user")]
        public string UserName
        {
            get { return _userName; }
            // Setting UserName also overwrites Domain. Any domain assigned before this setter runs
            // is replaced by the parsed one, or by empty when the login has no delimiter, except
            // during deserialization, where an empty parsed domain keeps the stored one. Assign
            // Domain after UserName if it must win.
            set
            {
                string domain;
                string user;
                // ParseUserAndDomain never leaves its outputs null, so UserName and Domain become
                // empty strings rather than null on empty input.
                ParseUserAndDomain(value, out domain, out user);
                _userName = user;
                if (!_deserializing || !string.IsNullOrEmpty(domain))
                {
                    Domain = domain;
                }
            }
        }

        /// <summary>Domain of host with OS, in case it is in domain.     </summary>
        /// <value>The domain of the host.</value>
        [DataMember(Name = "domain")]
        public string Domain { get; set; }

        /// <summary>User's password.     </summary>
        /// <value>The user's password.</value>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>Port used for deploy.     </summary>
        /// <value>The port.</value>
        [DataMember(Name = "port")]
        public uint Port { get; set; }

        /// <summary>The o 3 e volume path.     </summary>
        /// <value>The o 3 e volume path.</value>
        [DataMember(Name = "o3ePath")]
        public string O3EVolumePath { get; set; }

        /// <summary>Path to journal file.     </summary>
        /// <value>The journal file path.</value>
        [DataMember(Name = "journalsPath")]
        public string JournalVolumePath { get; set; }

        /// <summary>Path to dictionary file.     </summary>
        ///
        /// <value>The dictionary file path.</value>
        [DataMember(Name = "dictionaryPath")]
        public string DictionaryFilePath { get; set; }

        /// <summary>Type guest operation system: windows or linux.     </summary>
        /// <value>The type guest operation system: windows or linux.</value>
        [DataMember(Name = "targetOperatingSystem")]
        public OSType TargetOperationSystem { get; set; }

        /// <summary>The service deployment mode.     </summary>
        /// <value>The service deployment mode.</value>
        [DataMember(Name = "deployMode")]
        public O3EServiceDeployMode ServiceDeployMode { get; set; }

        /// <summary>Indication that something should be changed. indicates username, password or domain      </summary>
        /// <value>
        /// <c>true</c> if [change login credentials]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "changeLoginCredentials")]
        public bool ChangeLoginCredentialsRequires { get; set; }

        /// <summary>The deployment session id.     </summary>
        /// <value>The deployment session id.</value>
        [DataMember(Name = "sessionId")]
        public Guid DeploymentSessionId { get; set; }

        /// <summary>The key length.     </summary>
        /// <value>The length of the key.</value>
        [DataMember(Name = "keyLength")]
        public int KeyLength { get; set; }

        /// <summary> Indicates that deployment should only install new o3e package</summary>
        /// <value>
        /// <c>true</c> if [install only required]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "installOnly")]
        public bool InstallOnlyRequired { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <remarks>
        /// Compares only settings which are required for establishing connection.
        /// </remarks>
        public bool Equals(O3EDeployConfigurationBase obj)
        {
            // A null argument is never equal. Only connection settings are compared below, so
            // Domain, paths other than the O3E volume, mode and session id are ignored.
            if (obj == null)
            {
                return false;
            }

            // UserName is the parsed part only, so "CORP\admin" and "admin@other" compare equal on
            // user name here.
            return HostName == obj.HostName &&
                   UserName == obj.UserName &&
                   Password == obj.Password &&
                   Port == obj.Port &&
                   O3EVolumePath == obj.O3EVolumePath &&
                   TargetOperationSystem == obj.TargetOperationSystem
                ;
        }

        /// <summary>
        /// Creates Windows configuration based on the base configuration
        /// </summary>
        /// <returns>
        ///  Windows configuration
        /// </returns>
        public O3EDeployConfigurationWindows ToWindowsConfiguration()
        {
            // JournalVolumePath, DictionaryFilePath, InstallOnlyRequired, Volumes and
            // InstallationDirectory are not carried over. KeyLength comes back as the constructor
            // default of 20.
            return new O3EDeployConfigurationWindows
                {
                    HostName = HostName,
                    UserName = UserName,
                    Domain = Domain,
                    Password = Password,
                    Port = Port,
                    O3EVolumePath = O3EVolumePath,
                    TargetOperationSystem = OSType.Windows,
                    ServiceDeployMode = ServiceDeployMode,
                    DeploymentSessionId = DeploymentSessionId,
                    ChangeLoginCredentialsRequires = ChangeLoginCredentialsRequires
                };
        }

        /// <summary>
        /// Creates Linux configuration based on the base configuration
        /// </summary>
        /// <returns>
        /// Linux configuration
        /// </returns>
        public O3EDeployConfigurationLinux ToLinuxConfiguration()
        {
            // The same subset of fields is copied as for Windows. Volumes and Distributive stay
            // unset, and TargetOperationSystem is forced to Linux whatever the source held.
            return new O3EDeployConfigurationLinux
            {
                HostName = HostName,
                UserName = UserName,
                Domain = Domain,
                Password = Password,
                Port = Port,
                O3EVolumePath = O3EVolumePath,
                TargetOperationSystem = OSType.Linux,
                ServiceDeployMode = ServiceDeployMode,
                DeploymentSessionId = DeploymentSessionId,
                ChangeLoginCredentialsRequires = ChangeLoginCredentialsRequires
            };
        }

        /// <summary>
        /// Creates object routing data for use when upgrading O3E Server.
        /// </summary>
        /// <param name="configuration"><see cref="O3EServerConfiguration"/> object containing data about target server used for creating connector and routing data.</param>
        /// <param name="changeLoginCredentialsRequires">
        /// The change login credentials requires.
        /// </param>
        /// <returns><see cref="O3EDeployConfigurationBase"/> object routing data for use when upgrading O3E Server.</returns>
        public static O3EDeployConfigurationBase CreateUpgradeConfiguration(
            O3EServerConfiguration configuration, bool changeLoginCredentialsRequires = false)
        {
            // Only Windows and Linux are accepted. Any other OS value throws ArgumentException. A
            // null configuration throws NullReferenceException here.
            switch (configuration.OperationSystem)
            {
                case OSType.Windows:
                    // Domain is not assigned explicitly. It comes from parsing AdminUserName in
                    // the UserName setter, so "CORP\admin" yields Domain "CORP".
                    return new O3EDeployConfigurationWindows
                               {
                                   Password = configuration.AdminPassword,
                                   Port = configuration.OSPort,
                                   HostName = configuration.HostName,
                                   UserName = configuration.AdminUserName,
                                   TargetOperationSystem = configuration.OperationSystem,
                                   ServiceDeployMode = O3EServiceDeployMode.UpgradeWithDataSaving,
                                   ChangeLoginCredentialsRequires = changeLoginCredentialsRequires,
                               };
                case OSType.Linux:
                        return new O3EDeployConfigurationLinux
                            {
                                Password = configuration.AdminPassword,
                                Port = configuration.OSPort,
                                HostName = configuration.HostName,
                                UserName = configuration.AdminUserName,
                                TargetOperationSystem = configuration.OperationSystem,
                                ServiceDeployMode = O3EServiceDeployMode.UpgradeWithDataSaving,
                                ChangeLoginCredentialsRequires = changeLoginCredentialsRequires,
                            };
                default:
                    throw new ArgumentException("OperationSystem");
            }
        }

        /// <summary>
        /// Determines whether this O3E configuration for Linux deployment.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if configuration is for Linux; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLinux()
        {
            return TargetOperationSystem == OSType.Linux;
        }

        #endregion

        #region Private fields

        private string _userName;

        [NonSerialized]
        private bool _deserializing;

        #endregion

        #region Private methods

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _deserializing = true;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            _deserializing = false;
        }

        private static void ParseUserAndDomain(string login, out string domain, out string userName)
        {
            // Null, empty or whitespace-only logins give two empty strings instead of null.
            if (string.IsNullOrWhiteSpace(login))
            {
                domain = string.Empty;
                userName = string.Empty;
                return;
            }

            if (login.Contains("\\"))
            {
                var delimiterPosition = 
                    login.IndexOf("\\", 
                        System.StringComparison.OrdinalIgnoreCase);
                // A leading backslash, as in "\admin", gives an empty domain.
                domain = login.Substring(0, delimiterPosition);
                userName = login.Substring(delimiterPosition + 1);
            }
            else if (login.Contains("@"))
            {
                var delimiterPosition =
                    login.IndexOf("@",
                        System.StringComparison.OrdinalIgnoreCase);
                domain = login.Substring(delimiterPosition + 1);
                userName = login.Substring(0, delimiterPosition);
            }
            else
            {
                userName = login;
                domain = string.Empty;
            }
        }

        #endregion
    }
}
