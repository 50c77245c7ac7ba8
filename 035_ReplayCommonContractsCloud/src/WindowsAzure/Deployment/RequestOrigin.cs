/*
 * Source of a deployment request, either AdHoc or VirtualStandby.
 */
namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
	public enum RequestOrigin
	{
		AdHoc,

		VirtualStandby
	}
}
