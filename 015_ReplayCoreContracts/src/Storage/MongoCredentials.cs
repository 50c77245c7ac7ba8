using System;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Storage
{
	/// <summary>
	/// Defines a class containing mongo database credentials of specific type.
	/// </summary>
	[Serializable]
	public class MongoCredentials
	{
		/// <summary>
		/// Gets or sets the name of the user.
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		[EncryptedConfigurationItem]
		public string Password { get; set; }

		/// <summary>
		/// Gets or sets the database.
		/// </summary>
		public string Database { get; set; }
	}
}
