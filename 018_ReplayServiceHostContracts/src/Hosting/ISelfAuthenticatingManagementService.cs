namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Interface of service that can authenticate user.
	/// </summary>
	public interface ISelfAuthenticatingManagementService : IManagementService
	{
		/// <summary>
		/// Authenticates user with his username and password.
		/// </summary>
		bool Authenticate( string userName, string password );
	}
}
