using System;

namespace Replay.Core.Contracts.Storage
{
	/// <summary>
	/// Defines a class containing a collection of mongo credentials of different user types.
	/// </summary>
	[Serializable]
	public class MongoCredentialsConfiguration
	{
		/// <summary>
		/// This is owner credentials.
		/// </summary>
		public MongoCredentials InternalAdministratorCredentials { get; set; }

		/// <summary>
		/// This is reporting engine credentials.
		/// </summary>
		public MongoCredentials InternalClientCredentials { get; set; }

		/// <summary>
		/// This is external credentials that are structured like InternalAdministratorCredentials and will be used by PM and Central Management
		/// </summary>
		public MongoCredentials ExternalClientCredentials { get; set; }
	}
}
