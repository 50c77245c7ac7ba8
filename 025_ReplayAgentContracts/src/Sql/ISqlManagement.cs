/*
 * WCF REST contract under sqlserver/ that lets a Core run and follow a SQL attachability check and
 * test a connection to a named SQL instance.
 */
namespace Replay.Agent.Contracts.Sql
{
	using System.ComponentModel;
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using Replay.Common.Contracts.Sql;
	using Replay.ServiceHost.Contracts.Hosting;
	using WCFClientBase;

	[ServiceContract(
		Namespace = CommonConstants.ManagementNamespace)]
	[ManagementService("sqlserver/")]
	[Description("Provides possibility to manage SQL server from Core.")]
	public interface ISqlManagement
	{
		/// <summary>
		/// Start, status and cancel form one cycle: POST startAttachabilityCheck begins a check,
		/// GET attachabilityCheckStatus polls it, and DELETE on the root cancels it.
		/// </summary>
		[OperationContract]
		[WebGet(
			UriTemplate = "attachabilityCheckStatus/"
			)
		]
		[Description("Get status of the attachability check")]
		[FaultContract(typeof(ServerError))]
		AttachabilityCheckStatus GetAttachabilityCheckStatus();

		[OperationContract]
		[WebInvoke(
			UriTemplate = "startAttachabilityCheck/",
			Method = WebRequestMethods.Http.Post)
		]
		[Description("Starts new attachability check")]
		[FaultContract(typeof(ServerError))]
		void StartAttachabilityCheck(AttachabilityCheckRequest attachabilityCheckRequest);

		[OperationContract]
		[WebInvoke(
			Method = "DELETE",
			UriTemplate = ""
			)
		]
		[Description("Cancels the running attachability check")]
		[FaultContract(typeof(ServerError))]
		void CancelAttachabilityCheck();

		/// <summary>
		/// instanceName is taken from the path and the connection parameters from the POST body,
		/// e.g. testSqlConnection/SQL01 sets instanceName to "SQL01"; success is a completed call.
		/// </summary>
		[OperationContract]
		[WebInvoke(
			UriTemplate = "testSqlConnection/{instanceName}",
			Method = WebRequestMethods.Http.Post
			)
		]
		[Description("Checks connection ability")]
		[FaultContract(typeof(ServerError))]
		void TestSqlConnection(string instanceName, ConnectionParameters connectionParameters);
	}
}
