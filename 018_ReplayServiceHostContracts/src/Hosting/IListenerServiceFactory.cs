using System;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Creates instances of <see cref="IListenerService"/>
	/// </summary>
	public interface IListenerServiceFactory
	{
		/// <summary>
		/// Handed on to the listener services this factory creates.
		/// </summary>
		string BasicPassword
		{
			get;
			set;
		}

		/// <summary>
		/// Creates <see cref="IListenerService"/> instance for given http listener prefix.
		/// </summary>
		IListenerService CreateListenerService( Uri listenerPrefix, RequestProcessorConfiguration requestProcessorConfiguration );
	}
}
