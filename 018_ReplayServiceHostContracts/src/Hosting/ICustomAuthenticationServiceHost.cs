namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Provides custom service host with authentication mechanisms on Authorization stage of request processing.
	/// Can use methods from <see cref="ISelfAuthenticatingManagementService"/> to verify user.
	/// </summary>
	public interface ICustomAuthenticationServiceHost : IServiceHost
	{
		/// <summary>
		/// Registers custom service for host. Is called during service host creation.
		/// </summary>
		void RegisterService( ISelfAuthenticatingManagementService svc );
	}
}
