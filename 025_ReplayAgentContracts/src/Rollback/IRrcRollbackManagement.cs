/*
 * WCF REST contract with a single boot-repair operation; it uses the same rollback/ path as
 * IRollbackManagement, with a fixBoot route distinct from theirs.
 */
namespace Replay.Agent.Contracts.Rollback
{
	using System.ComponentModel;
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using Replay.ServiceHost.Contracts.Hosting;
	using WCFClientBase;

	[ServiceContract(
		Namespace = CommonConstants.ManagementNamespace)]
	[ManagementService("rollback/")]
	[Description("This interface allows initiating restores on an Agent.")]
	public interface IRrcRollbackManagement
	{
		/// <summary>
		/// PUT to fixBoot with a FixBootRequest. The call returns nothing, so success is the
		/// absence of a ServerError fault.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Put, UriTemplate = "fixBoot")]
		[Description("Performs post processing of boot volume in order to correct boot manager and make volume bootable after BMR. This" +
			" method is for internal usage only and should not be called by users.")]
		[FaultContract(typeof(ServerError))]
		void FixBootable(FixBootRequest fixBootRequest);
	}
}
