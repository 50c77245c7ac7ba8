/*
 * Contract for a disposable web server with a listener address, a settable configuration, and
 * start, stop, shutdown, restart and port-binding calls.
 */
using System;

namespace Replay.ServiceHost.Contracts.Hosting
{
	public interface IWebServer: IDisposable
	{
		Uri ListenerUri { get; }

		WebServerConfiguration Configuration { get; set; }

		void StartListening();

		void StopListening();

		void Shutdown();

		void RestartWebApplication();

		void BindToPort(int port);
	} // End of the IWebServer interface.
}
