/*
 * Sends agent-management commands and queries either to an in-process service or to a remote
 * endpoint. Each operation has a blocking method and a Task-returning Start method. Every method
 * first builds a relative UriTemplate, a name-value collection of encoded path values, and a
 * positional list of the raw arguments. The DoInMemoryCalls flag then picks one of two routes:
 * dispatch by interface and operation name using that list, or a call to the bound address with
 * the body object and a verb. Each call is bracketed by StartMark and EndMark on the current
 * performance logger under one key; commands use POST and the two result-returning queries use
 * PUT.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Replay.Core.Contracts;
using System.Threading.Tasks;
using System.ServiceModel.Description;
using System.Diagnostics.Contracts;
using WCFClientBase;
using Replay.Common.Contracts;

namespace Replay.Core.Client
{
	// WCF client for AgentsManagementCore service.
	public partial class AgentsManagementCoreClient : ClientBase, IAgentsManagementCoreClient
	{
		// AgentsManagementCore operation: IAgentsManagement/DeleteAgent.
		public void DeleteAgent(string agentId, Replay.Core.Contracts.Agents.DeleteAgentRequest deleteAgentRequest) {

			// The two literals join to "{agentId}/delete". With agentId "a1", binding against the
			// base Uri yields the base followed by "a1/delete". The placeholder name must match
			// the key added to parameters below, or BindByName cannot fill it.
			UriTemplate template = new UriTemplate("{agentId}/" +
			"delete");

			// Holds only the values for template placeholders, keyed by placeholder name.
			NameValueCollection parameters = new NameValueCollection();
			// agentId goes through ParameterEncoder.Encode before binding, while wcfParameters
			// keeps the raw value, so the two routes receive the id in different forms.
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			// Positional argument list for the in-memory route, given in the operation's parameter
			// order: id first, request second.
			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(agentId);
			wcfParameters.Add(deleteAgentRequest);

			// DoInMemoryCalls chooses the route. Only the remote branch uses template and
			// parameters; the in-memory branch passes the interface name, operation name and
			// wcfParameters instead.
			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				// A fresh Guid key is made only when the current logger is the
				// WebPerformanceLoggerImplementation type. Any other logger receives string.Empty
				// as its key, so no Guid is generated for it.
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				// The label names the contract operation and is identical in both branches, so
				// marks for one operation carry one label whichever route was taken.
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DeleteAgent()");

				// The interface and operation are named by string literals, so renaming the
				// contract operation means updating these literals and the marker label together.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "DeleteAgent", wcfParameters);

				// EndMark closes the pair using the same key as StartMark. If the call throws, the
				// exception leaves the method before this line runs.
				performanceLogger.EndMark(guid);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DeleteAgent()");

				// BindByName combines the client's base Uri with the placeholder values, and the
				// request object is sent as the POST body. On this route the id reaches the
				// service only through the path.
				ExecuteServiceCall(template.BindByName(Uri, parameters), deleteAgentRequest, "POST");

				performanceLogger.EndMark(guid);
			}
		}
		/// <summary>
		/// Task-returning form of DeleteAgent, with the same template, parameters and argument
		/// list. The call is started rather than waited on, and EndMark is attached as a
		/// continuation.
		/// </summary>
		public Task StartDeleteAgent(string agentId, Replay.Core.Contracts.Agents.DeleteAgentRequest deleteAgentRequest) {

			UriTemplate template = new UriTemplate("{agentId}/" +
			"delete");

			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(agentId);
			wcfParameters.Add(deleteAgentRequest);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DeleteAgent()");

				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "DeleteAgent", wcfParameters);

				// ContinueWith without options runs once the task completes in any state,
				// including faulted or canceled, so the mark closes either way. The continuation's
				// own task is discarded.
				task.ContinueWith(t => performanceLogger.EndMark(guid));

				// The original task is returned, not the continuation, so a caller awaiting it may
				// resume before EndMark has run.
				return task;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DeleteAgent()");

				// Same URI binding and POST body as the blocking DeleteAgent; only the
				// start-and-return pattern differs.
				var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), deleteAgentRequest, "POST");

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
		}

		// AgentsManagementCore operation: IAgentsManagement/DeleteAgents.
		public void DeleteAgents(Replay.Core.Contracts.Agents.DeleteAgentsRequest deleteAgentsRequest) {

			// The template has no placeholders, so the path is the fixed "delete" relative to the
			// base Uri, and the targets travel in the request body.
			UriTemplate template = new UriTemplate("delete");

			// Left empty because the template has no variables; BindByName then yields the base
			// Uri followed by "delete".
			NameValueCollection parameters = new NameValueCollection();

			// A single positional argument, matching DeleteAgents' single request parameter.
			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(deleteAgentsRequest);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DeleteAgents()");

				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "DeleteAgents", wcfParameters);

				performanceLogger.EndMark(guid);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DeleteAgents()");

				ExecuteServiceCall(template.BindByName(Uri, parameters), deleteAgentsRequest, "POST");

				performanceLogger.EndMark(guid);
			}
		}
		/// <summary>
		/// Task form of DeleteAgents. It is structured like StartDeleteAgent, but with the fixed
		/// "delete" path and one positional argument.
		/// </summary>
		public Task StartDeleteAgents(Replay.Core.Contracts.Agents.DeleteAgentsRequest deleteAgentsRequest) {

			UriTemplate template = new UriTemplate("delete");

			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(deleteAgentsRequest);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DeleteAgents()");

				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "DeleteAgents", wcfParameters);

				// The mark closes when the in-memory task finishes, whatever its outcome, and
				// separately from any continuation the caller adds.
				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.DeleteAgents()");

				var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), deleteAgentsRequest, "POST");

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
		}

		// AgentsManagementCore operation: IAgentsManagement/ChangeAgentDescriptor.
		public void ChangeAgentDescriptor(string agentId, Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor) {

			// Resolves to "{agentId}/descriptor". For agentId "a1" the call goes to the base Uri
			// followed by "a1/descriptor", with the new descriptor as the body.
			UriTemplate template = new UriTemplate("{agentId}/" +
			"descriptor");

			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> wcfParameters = new List<Object>();
			// Raw id first and descriptor second, so the in-memory call receives them in the
			// operation's order; the encoded form above is used only for the path.
			wcfParameters.Add(agentId);
			wcfParameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeAgentDescriptor()");

				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ChangeAgentDescriptor", wcfParameters);

				performanceLogger.EndMark(guid);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeAgentDescriptor()");

				// The descriptor object is the POST body, and the agent it applies to is named
				// only by the bound path.
				ExecuteServiceCall(template.BindByName(Uri, parameters), agentDescriptor, "POST");

				performanceLogger.EndMark(guid);
			}
		}
		/// <summary>
		/// Task form of ChangeAgentDescriptor; it returns the started call with EndMark chained as
		/// a continuation.
		/// </summary>
		public Task StartChangeAgentDescriptor(string agentId, Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor) {

			UriTemplate template = new UriTemplate("{agentId}/" +
			"descriptor");

			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(agentId);
			wcfParameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeAgentDescriptor()");

				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "ChangeAgentDescriptor", wcfParameters);

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ChangeAgentDescriptor()");

				var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), agentDescriptor, "POST");

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
		}

		// AgentsManagementCore operation: IAgentsManagement/RepairPairing.
		public void RepairPairing(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor) {

			// Joins to "pairing/repair" with no variables. The only input is the descriptor, which
			// is sent as the body.
			UriTemplate template = new UriTemplate("pairing/" +
			"repair");

			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.RepairPairing()");

				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "RepairPairing", wcfParameters);

				performanceLogger.EndMark(guid);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.RepairPairing()");

				// Posts the descriptor to the base Uri plus "pairing/repair". No value is
				// returned, so the untyped ExecuteServiceCall overload is used.
				ExecuteServiceCall(template.BindByName(Uri, parameters), agentDescriptor, "POST");

				performanceLogger.EndMark(guid);
			}
		}
		/// <summary>
		/// Task form of RepairPairing. The returned Task carries no result and finishes when the
		/// started call does.
		/// </summary>
		public Task StartRepairPairing(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor) {

			UriTemplate template = new UriTemplate("pairing/" +
			"repair");

			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.RepairPairing()");

				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "RepairPairing", wcfParameters);

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.RepairPairing()");

				var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), agentDescriptor, "POST");

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
		}

		// AgentsManagementCore operation: IAgentsManagement/RepairAgent.
		public void RepairAgent(Replay.Core.Contracts.Agents.RepairAgentRequest request) {

			// Joins to "pairing/repairAgent", a route separate from RepairPairing's
			// "pairing/repair" under the same prefix. It takes a RepairAgentRequest instead of a
			// descriptor.
			UriTemplate template = new UriTemplate("pairing/" +
			"repairAgent");

			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(request);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.RepairAgent()");

				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "RepairAgent", wcfParameters);

				performanceLogger.EndMark(guid);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.RepairAgent()");

				// POST with the request as the body. As in the other void operations, no response
				// value is read.
				ExecuteServiceCall(template.BindByName(Uri, parameters), request, "POST");

				performanceLogger.EndMark(guid);
			}
		}
		/// <summary>
		/// Task form of RepairAgent, sharing its route, body and marker label.
		/// </summary>
		public Task StartRepairAgent(Replay.Core.Contracts.Agents.RepairAgentRequest request) {

			UriTemplate template = new UriTemplate("pairing/" +
			"repairAgent");

			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(request);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.RepairAgent()");

				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "RepairAgent", wcfParameters);

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.RepairAgent()");

				var task = StartExecuteServiceCall(template.BindByName(Uri, parameters), request, "POST");

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
		}

		// AgentsManagementCore operation: IAgentsManagement/CheckAgentPairing.
		public Replay.Core.Contracts.Agents.AgentPairingCheckResult CheckAgentPairing(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor) {

			// Joins to "query/checkpairing". This is one of the two operations here that return a
			// value, the other being ValidateVirtualMachine.
			UriTemplate template = new UriTemplate("query/" +
			"checkpairing");

			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.CheckAgentPairing()");
				// The generic in-memory overload is given the expected result type. The value is
				// held in result until EndMark has run, then returned.
				var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentPairingCheckResult>("Replay.Core.Contracts.Agents.IAgentsManagement", "CheckAgentPairing", wcfParameters);
				performanceLogger.EndMark(guid);
				return result;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.CheckAgentPairing()");

				// The generic arguments are the result type first and the body type second. Unlike
				// the command operations this sends PUT, and the typed result is returned only
				// after the mark closes.
				var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentPairingCheckResult, Replay.Core.Contracts.Agents.AgentDescriptor>(template.BindByName(Uri, parameters), agentDescriptor, "PUT");

				performanceLogger.EndMark(guid);
				return result;
			}
		}
		/// <summary>
		/// Returns Task&lt;AgentPairingCheckResult&gt;, so the caller reads the result from the
		/// task itself. The EndMark continuation neither wraps nor changes it.
		/// </summary>
		public Task<Replay.Core.Contracts.Agents.AgentPairingCheckResult> StartCheckAgentPairing(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor) {

			UriTemplate template = new UriTemplate("query/" +
			"checkpairing");

			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.CheckAgentPairing()");

				// The typed Task from the in-memory call is returned as it is; its continuation
				// only closes the mark.
				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentPairingCheckResult>("Replay.Core.Contracts.Agents.IAgentsManagement", "CheckAgentPairing", wcfParameters);

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.CheckAgentPairing()");

				// Same PUT to "query/checkpairing" as the blocking form, but started and returned
				// with the typed result left inside the task.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentPairingCheckResult, Replay.Core.Contracts.Agents.AgentDescriptor>(template.BindByName(Uri, parameters), agentDescriptor, "PUT");

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
		}

		// AgentsManagementCore operation: IAgentsManagement/ValidateVirtualMachine.
		public Replay.Core.Contracts.Agents.ValidateMachineResult ValidateVirtualMachine(Replay.Core.Contracts.Agents.ValidateMachineRequest request) {

			// Joins to "query/validateVirtualMachine", a route without variables, so all input
			// travels in the ValidateMachineRequest body.
			UriTemplate template = new UriTemplate("query/" +
			"validateVirtualMachine");

			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(request);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateVirtualMachine()");
				var result = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.ValidateMachineResult>("Replay.Core.Contracts.Agents.IAgentsManagement", "ValidateVirtualMachine", wcfParameters);
				performanceLogger.EndMark(guid);
				return result;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateVirtualMachine()");

				// PUT with the request as the body, typed as ValidateMachineResult out and
				// ValidateMachineRequest in. The result is obtained before EndMark and returned
				// after it.
				var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.ValidateMachineResult, Replay.Core.Contracts.Agents.ValidateMachineRequest>(template.BindByName(Uri, parameters), request, "PUT");

				performanceLogger.EndMark(guid);
				return result;
			}
		}
		/// <summary>
		/// Task form of ValidateVirtualMachine, with the same route, verb and result type.
		/// </summary>
		public Task<Replay.Core.Contracts.Agents.ValidateMachineResult> StartValidateVirtualMachine(Replay.Core.Contracts.Agents.ValidateMachineRequest request) {

			UriTemplate template = new UriTemplate("query/" +
			"validateVirtualMachine");

			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfParameters = new List<Object>();
			wcfParameters.Add(request);

			if (DoInMemoryCalls)
			{

				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateVirtualMachine()");

				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.ValidateMachineResult>("Replay.Core.Contracts.Agents.IAgentsManagement", "ValidateVirtualMachine", wcfParameters);

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var guid = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(guid, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateVirtualMachine()");

				// A started PUT whose Task<ValidateMachineResult> is returned directly. A
				// continuation closes the mark when the task finishes in any state.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.ValidateMachineResult, Replay.Core.Contracts.Agents.ValidateMachineRequest>(template.BindByName(Uri, parameters), request, "PUT");

				task.ContinueWith(t => performanceLogger.EndMark(guid));

				return task;
			}
		}
	}
}
