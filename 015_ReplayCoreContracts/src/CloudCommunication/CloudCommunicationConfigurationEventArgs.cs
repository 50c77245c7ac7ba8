/*
 * Event data carrying a cloud communication configuration. The constructor stores the given object
 * as it is, and the public setter lets handlers replace it.
 */
using System;

namespace Replay.Core.Contracts.CloudCommunication
{
	public class CloudCommunicationConfigurationEventArgs : EventArgs
	{
		public CloudCommunicationConfigurationEventArgs(CloudCommunicationConfiguration cloudCommunicationConfiguration)
		{
			CloudCommunicationConfiguration = cloudCommunicationConfiguration;
		}

		public CloudCommunicationConfiguration CloudCommunicationConfiguration { get; set; }
	}
}
