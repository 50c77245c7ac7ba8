/*
 * Creates a cloud connection from its connection parameters.
 */
using System.ComponentModel.Composition;
using Replay.Agent.Contracts.Transfer;

namespace Replay.Agent.Implementation.Transfer.Cloud
{
	public interface ICloudConnectionFactory
	{
		ICloudConnection Create(CloudConnectionParameters connectionParameters);
	}
}
