using System;

namespace Replay.ServiceHost.Contracts.Services
{
	/// <summary> Represents any shared service in the system. The services are
	/// required to implement the IDisposable pattern. </summary>
	public interface IService : IDisposable
	{
		/// <summary>
		/// Called to start the service; must run before the service is used.
		/// </summary>
		void Initialize();
	} // End of the IService interface.
}
