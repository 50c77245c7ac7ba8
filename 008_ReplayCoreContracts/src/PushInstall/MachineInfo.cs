using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.System;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.HyperV.RelatedServers;
using System.Globalization;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.PushInstall
{
	/// <summary>
	/// Machine info.
	/// </summary>
	[DataContract(Name = "machineInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
	[KnownType(typeof(PushInstallMachine))]
	[KnownType(typeof(RelatedServerMachineInfo))]
	public class MachineInfo
	{
		/// <summary>
		/// SshPort defaults to 22 and Credentials is never null after construction, so Key can call
		/// GetHashCode safely.
		/// </summary>
		public MachineInfo()
		{
			Credentials = new BaseCredentials();
			SshPort = AgentConstants.DefaultSshPort;
		}

		/// <summary>
		/// Host name.
		/// </summary>
		[DataMember(Name = "hostName")]
		public string HostName { get; set; }

		/// <summary>
		/// Display name.
		/// </summary>
		[DataMember(Name = "displayName")]
		public string DisplayName { get; set; }

		/// <summary>
		/// Port.
		/// </summary>
		[DataMember(Name = "port")]
		public int Port { get; set; }

		/// <summary>
		/// SSH port.
		/// </summary>
		[DataMember(Name = "sshPort")]
		public uint SshPort { get; set; }

		/// <summary>
		/// Username and password.
		/// </summary>
		[DataMember(Name = "credentials")]
		public BaseCredentials Credentials { get; set; }

		/// <summary>
		/// OS.
		/// </summary>
		[DataMember(Name = "operatingSystem")]
		public OperatingSystemFamily OperatingSystem { get; set; }

		/// <summary>
		/// Unique key of a machine.
		/// </summary>
		public string Key
		{
			get
			{
				// The key includes the credentials' hash, so the same host with different
				// credentials gets a different key; a null HostName is written as empty text.
				return string.Format(CultureInfo.InvariantCulture,
					"{0}_{1}_{2}_{3}_{4}", HostName, DisplayName, Port, SshPort, Credentials.GetHashCode());
			}
		}
	}
}
