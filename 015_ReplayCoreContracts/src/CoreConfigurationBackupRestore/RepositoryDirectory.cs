/*
 * Describes one repository directory: its path and type, network credentials, repository identity,
 * file configuration id and write caching policy. IsUncPath classifies the path, and
 * HandleObsoleteCredentialsContracts moves the legacy user name and password into
 * NetworkCredentials.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Repositories;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.CoreConfigurationBackupRestore
{
	[DataContract(Name = "repositoryDirectory", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Serializable]
	public class RepositoryDirectory
	{
		public RepositoryDirectory()
		{
			// New instances start with write caching On; deserialization does not run this
			// constructor.
			WriteCachingPolicy = WriteCachingPolicy.On;
		}

		[DataMember(Name = "path")]
		public string Path { get; set; }

		[DataMember(Name = "type")]
		public RepositoryDirectoryType PathType { get; set; }

		[Obsolete("Use NetworkCredentials instead.")]
		[DataMember(Name = "NetworkUserName")]
		public string NetworkUserName { get; set; }

		[Obsolete("Use NetworkCredentials instead.")]
		[DataMember(Name = "networkPassword")]
		public string NetworkPassword { get; set; }

		[DataMember(Name = "networkCredentials")]
		public BaseCredentials NetworkCredentials { get; set; }

		#region Internal Members
		[DataMember(Name = "repositoryGuid")]
		public Guid RepositoryGuid { get; set; }

		[DataMember(Name = "repositoryName")]
		public string RepositoryName { get; set; }

		[DataMember(Name = "fileConfigurationGuid")]
		public Guid FileConfigurationId { get; set; }

		[DataMember(Name = "writeCachingPolicy")]
		public WriteCachingPolicy WriteCachingPolicy { get; set; }
		#endregion Internal Members

		public bool IsUncPath
		{
			get
			{
				// Uri throws on a null, relative or malformed path, and any such failure yields
				// false. For example, \\server\share gives true and C:\repo gives false.
				try
				{
					return new Uri(Path).IsUnc;
				}
				catch (Exception)
				{
					// Malformed
				}

				return false;
			}
		}

		/// <summary>
		/// This function handles the obsolete credentials related contracts for the repositories
		/// </summary>
		public static void HandleObsoleteCredentialsContracts(RepositoryDirectory directory)
		{
			// Runs only when the new credentials are missing or lack a user name or decrypted
			// password; complete credentials are left alone. A null directory throws here.
			if ((directory.NetworkCredentials == null) ||
				string.IsNullOrEmpty(directory.NetworkCredentials.UserName) ||
				string.IsNullOrEmpty(directory.NetworkCredentials.PasswordDecrypted))
			{
				// Both legacy fields must be non-empty, or nothing changes, even when the new
				// credentials are incomplete.
				if (!string.IsNullOrEmpty(directory.NetworkUserName) && !string.IsNullOrEmpty(directory.NetworkPassword))
				{
					directory.NetworkCredentials = new BaseCredentials
					{
						UserName = directory.NetworkUserName,
						PasswordDecrypted = directory.NetworkPassword
					};

					// Clearing the legacy fields after the copy leaves the password only in
					// NetworkCredentials, so a second call has nothing to move.
					directory.NetworkUserName = string.Empty;
					directory.NetworkPassword = string.Empty;
				}
			}
		}
	}
}
