/*
 * Declares the Core's agent-management contract as a WCF interface whose operations are exposed
 * over HTTP through WebGet and WebInvoke route templates. The operations list and count agents by
 * kind (all, protected, replicated, recovery-points-only) in full, paged or summary form. Others
 * probe a machine the Core may not protect yet, through an AgentDescriptor sent as the request
 * body. The rest add, delete, repair and re-address agents, and read, refresh or configure
 * per-agent metadata, credentials, VSS writers, schedules and storage. Agent and repository
 * identifiers travel as string path segments, and every operation declares ServerError as its
 * typed fault.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Sql;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Metadata.VolumeGroups;
using Replay.Common.Contracts.Pairing;
using Replay.Common.Contracts.ServiceHost;
using Replay.Common.Contracts.Transfer;
using Replay.Core.Contracts.Metadata;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Provides functionality for managing agents.
    /// </summary>
    [ServiceContract(Namespace = "http://backup-vendor.example/management/api/2010/05")]
    [ManagementService("agents/")]
    [Description ("This interface allows working with Agents from a Core machine. Through this interface, all Agents known to the Core (both protected and unprotected) can be retrieved, as well as information about these Agents.")]
    public interface IAgentsManagement
    {
        /// <summary>
        /// Provides a list of agents known to the core.
        /// </summary>
        /// <returns>Returns a list of agents known to the core.</returns>
        [WebGet(UriTemplate = "")]
        [Description(" Gets a list of all agents known to the core.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoCollection GetAgents();

        /// <summary>
        /// POST rather than GET because the id set must travel in a body: the route has no
        /// variables, so agentIds is the single unbound parameter and becomes that body.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "agentInfos")]
        [Description("Gets a list of agents info for specific agents")]
        [FaultContract(typeof(ServerError))]
        AgentInfoCollection GetAgentInfos(AgentIdsCollection agentIds);

        /// <summary>
        /// Parameterless GET returning a bare int; per its description it counts every machine
        /// kind, where the counts below cover one kind each.
        /// </summary>
        [WebGet(UriTemplate = "count")]
        [Description("Get the total number of machines handled by the Core, including protected agents, agentless, recovery points only and replicated machines.")]
        [FaultContract(typeof(ServerError))]
        int GetAgentsCount();

        /// <summary>
        /// Unlike its sibling counts this is a POST, because filterCriteria must be sent as the
        /// body; GetProtectedAgentsByPage takes the same AgentInfoFilter type.
        /// </summary>
        [WebInvoke (Method = "POST", UriTemplate = "protectedAgentsCount")]
        [Description("Get protected agents number.")]
        [FaultContract(typeof(ServerError))]
        int GetProtectedAgentsCount(AgentInfoFilter filterCriteria);

        /// <summary>
        /// Parameterless GET returning only the size, apart from the list that GetReplicatedAgents
        /// returns.
        /// </summary>
        [WebGet(UriTemplate = "replicatedAgentsCount")]
        [Description("Get replicated agents number.")]
        [FaultContract(typeof(ServerError))]
        int GetReplicatedAgentsCount();

        [WebGet(UriTemplate = "rpOnlyAgentsCount")]
        [Description("Get recovery points only agents number.")]
        [FaultContract(typeof(ServerError))]
        int GetRecoveryPointsOnlyAgentsCount();

        /// <summary>
        /// Unpaged form that returns the whole protected list in one response; the paged and
        /// summary variants follow.
        /// </summary>
        [WebGet(UriTemplate = "protected")]
        [Description("Gets a list of protected agents known to the core.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoCollection GetProtectedAgents();

        /// <summary>
        /// Query variables bind by name to string parameters, so
        /// protected/paged?agentsPerPage=25&amp;pageNumber=2 arrives with agentsPerPage "25" and
        /// pageNumber "2" as text. PUT is used because filterCriteria, the one parameter not named
        /// in the template, is read from the request body, which a GET could not carry.
        /// </summary>
        [WebInvoke(UriTemplate = "protected/paged?agentsPerPage={agentsPerPage}&pageNumber={pageNumber}", Method = "PUT")]
        [Description("Gets a paged list of protected agents known to the core.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoCollection GetProtectedAgentsByPage(string agentsPerPage, string pageNumber, AgentInfoFilter filterCriteria);

        /// <summary>
        /// POST with the ids as the body, like GetAgentInfos, but under the protectedByIds route.
        /// </summary>
        [WebInvoke(UriTemplate = "protectedByIds", Method = "POST")]
        [Description("Gets a list of protected agents known to the core by ids.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoCollection GetProtectedAgentsByIds(AgentIdsCollection agentIds);

        /// <summary>
        /// Returns the lighter AgentInfoSummaryCollection instead of AgentInfoCollection.
        /// </summary>
        [WebGet(UriTemplate = "protectedSummaries")]
        [Description("Gets a list of protected agents summaries known to the core.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoSummaryCollection GetProtectedAgentsSummaries();

        [WebGet(UriTemplate = "replicated")]
        [Description("Gets a list of replicated agents known to the core.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoCollection GetReplicatedAgents();

        /// <summary>
        /// Paged like the protected variant but with no filter: every parameter is bound by the
        /// template, so the PUT carries no body parameter.
        /// </summary>
        [WebInvoke(UriTemplate = "replicated/paged?agentsPerPage={agentsPerPage}&pageNumber={pageNumber}", Method = "PUT")]
        [Description("Gets a paged list of replicated agents known to the core.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoCollection GetReplicatedAgentsByPage(string agentsPerPage, string pageNumber);

        [WebGet(UriTemplate = "replicatedSummaries")]
        [Description("Gets a list of replicated agents summaries known to the core.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoSummaryCollection GetReplicatedAgentsSummaries();

        [WebGet(UriTemplate = "recoveryPointsOnly")]
        [Description("Gets a list of recovery points' only agents")]
        [FaultContract(typeof(ServerError))]
        AgentInfoCollection GetRecoveryPointsOnlyAgents();

        /// <summary>
        /// Same shape as the replicated paging: two string query values and no body parameter.
        /// </summary>
        [WebInvoke(UriTemplate = "recoveryPointsOnly/paged?agentsPerPage={agentsPerPage}&pageNumber={pageNumber}", Method = "PUT")]
        [Description("Gets a paged list of recovery points' only agents")]
        [FaultContract(typeof(ServerError))]
        AgentInfoCollection GetRecoveryPointsOnlyAgentsByPage(string agentsPerPage, string pageNumber);

        [WebGet(UriTemplate = "recoveryPointsOnlySummaries")]
        [Description("Gets a list of recovery points' only agents summaries")]
        [FaultContract(typeof(ServerError))]
        AgentInfoSummaryCollection GetRecoveryPointsOnlyAgentsSummaries();

        /// <summary>
        /// Spans all three agent kinds in one call and returns only summaries, the cheaper option
        /// when full AgentInfo records are not needed.
        /// </summary>
        [WebGet(UriTemplate = "infosummaries")]
        [Description(
            "Gets a list of info summary data contracts for each (protected, replicated and replay only) agent."
            + " This is an extremely lightweight method that does not perform any metadata-related REST calls"
            + " and provides very limited information")]
        [FaultContract(typeof(ServerError))]
        AgentInfoSummaryCollection GetAgentInfoSummaries();

        [WebInvoke(UriTemplate = "query/metadata", Method = "PUT")]
        [Description("Connects to an agent specified in the descriptor (probably not currently protected by this core) " +
            "and requests the agent's metadata.")]
        [FaultContract(typeof(ServerError))]
        AgentMetadata GetAgentMetadata(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Descriptor-based counterpart of GetAgentSummaryMetadataById, returning
        /// AgentSummaryMetadata rather than full AgentMetadata.
        /// </summary>
        [WebInvoke(UriTemplate = "query/summarymetadata", Method = "PUT")]
        [Description("Connects to an agent specified in the descriptor (probably not currently protected by this core) " +
            "and requests the agent's summary metadata.")]
        [FaultContract(typeof(ServerError))]
        AgentSummaryMetadata GetAgentSummaryMetadata(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Flat VolumesCollection; the next operation returns the same probe grouped as
        /// VolumeGroupsCollection.
        /// </summary>
        [WebInvoke(UriTemplate = "query/availablevolumes", Method = "PUT")]
        [Description("Connects to an agent specified in the descriptor (probably not currently protected by this core) " +
            "and requests the list of volumes which are available for protection. " + 
            "It is possible that an agent and a core are installed on the same machine so a resulting list would not contain volumes which contain core repository data or metadata directories. For regular cases this list would be identical to a list of volumes returned in metadata.")]
        [FaultContract(typeof(ServerError))]
        VolumesCollection GetAgentVolumesAvailableForProtection(AgentDescriptor agentDescriptor);

        [WebInvoke(UriTemplate = "query/availableGroups", Method = "PUT")]
        [Description("Connects to an agent specified in the descriptor (probably not currently protected by this core) " +
            "and requests the list of volumes which are available for protection, grouped to reflect protection dependencies. " +
            "It is possible that an agent and a core are installed on the same machine so a resulting list would not contain volumes which contain core repository data or metadata directories. For regular cases this list would be identical to a list of volumes returned in metadata.")]
        [FaultContract(typeof(ServerError))]
        VolumeGroupsCollection GetAgentVolumeGroupsAvailableForProtection(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Returns void, so the caller gets no value back; the outcome is either a normal reply or
        /// a fault.
        /// </summary>
        [WebInvoke(UriTemplate = "verifyVolumesConflictState", Method = "POST")]
        [Description("Verifies whether volumes, selected for protection are not in a conflict state with any of the specified repository paths on agent environment")]
        [FaultContract(typeof(ServerError))]
        void VerifyAgentVolumesAreNotInConflictWithRepositoryPaths(AgentVolumeGroupsVerificationRequest verificationRequest);

        /// <summary>
        /// Returns full pairing settings; CheckAgentPairing below returns a check result instead.
        /// </summary>
        [WebInvoke(UriTemplate = "query/pairing", Method = "PUT")]
        [Description("Connects to an agent specified in the descriptor (probably not currently protected by this core) " +
            "and requests the agent's pairing information.")]
        [FaultContract(typeof(ServerError))]
        AgentPairingSettings GetPairingSettings(AgentDescriptor agentDescriptor);

        /// <summary>
        /// The whole AddAgentRequest is the body. ValidateAgentCreationParameters accepts the same
        /// type, so a request can be checked before it is sent here.
        /// </summary>
        [WebInvoke(UriTemplate = "new", Method = "POST")]
        [Description("Adds an agent that isn't currently protected, pairs with the agent and writes it's protection configuration.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoSummary AddAgent(AddAgentRequest addAgentRequest);

        /// <summary>
        /// Same request and result types as AddAgent, so switching between the two needs no change
        /// to the request object.
        /// </summary>
        [WebInvoke(UriTemplate = "newWithValidGroups", Method = "POST")]
        [Description("Adds an agent that isn't currently protected, pairs with the agent and writes it's protection configuration, validates protection groups.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoSummary AddAgentWithVolumeGroupsValidation(AddAgentRequest addAgentRequest);

        /// <summary>
        /// Batch form that takes AddProtectedAgentsRequest and returns AddAgentsResponse instead of
        /// a single summary.
        /// </summary>
        [WebInvoke(UriTemplate = "newagents", Method = "POST")]
        [Description("Adds the specified agents that are not currently protected. The agents are paired with and their protection configuration is written")]
        [FaultContract(typeof(ServerError))]
        AddAgentsResponse AddAgents(AddProtectedAgentsRequest addProtectedAgentsRequest);

        /// <summary>
        /// The id is a string path segment, not a Guid, so routing accepts any text there.
        /// </summary>
        [WebGet(UriTemplate = "{agentId}/info")]
        [Description("Gets the information about an agent protected by Replay.")]
        [FaultContract(typeof(ServerError))]
        AgentInfo GetAgentInfo(string agentId);

        /// <summary>
        /// Template variables bind by name, not by position: a GET to A1/R1/info gives agentId "A1"
        /// and repositoryId "R1", though repositoryId is first in the parameter list.
        /// </summary>
        [WebGet(UriTemplate = "{agentId}/{repositoryId}/info")]
        [Description("Gets the information about an agent protected by Replay.")]
        [FaultContract(typeof(ServerError))]
        AgentInfo GetAgentInfoByRepository(string repositoryId, string agentId);

        /// <summary>
        /// The name or address occupies one path segment, so reserved characters in it must be
        /// URL-encoded.
        /// </summary>
        [WebGet(UriTemplate = "findByName/{nameOrIpAddress}")]
        [Description("Finds an agent by its display name, host name or IP address.")]
        [FaultContract(typeof(ServerError))]
        AgentInfo FindAgentByNameOrIpAddress(string nameOrIpAddress);

        [WebGet(UriTemplate = "find/{agentId}")]
        [Description("Finds the information about an agent protected by Replay if it exists.")]
        [FaultContract(typeof(ServerError))]
        AgentInfo FindAgentById(string agentId);

        /// <summary>
        /// Returns full AgentInfo records for the candidate machines, which can then be named in an
        /// AssociateAgentsWithHypervisor request.
        /// </summary>
        [WebGet(UriTemplate = "findAgentsForAssociationWithHypervisor/{hypervisorAgentId}")]
        [Description("Finds virtual machines hosted by the hypervisor that are protected by the Core with the agent.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoCollection FindAgentsForAssociationWithHypervisor(string hypervisorAgentId);

        [WebGet(UriTemplate = "findHypervisonForAssociationWithAgent/{AgentId}")]
        [Description("Finds hypervisor for association with agent.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoSummary FindHypervisorForAssociationWithAgent(string agentId);

        /// <summary>
        /// No result; DissociateAgentsFromHypervisor is the reverse and needs only the agent
        /// identifiers.
        /// </summary>
        [WebInvoke(UriTemplate = "associate", Method = "POST")]
        [Description("Associates agents with the specified hypervisor.")]
        [FaultContract(typeof(ServerError))]
        void AssociateAgentsWithHypervisor(AssociateAgentsRequest associateAgentsRequest);

        /// <summary>
        /// The body is a plain StringCollection, not the AgentIdsCollection used by the bulk
        /// refresh and credential calls.
        /// </summary>
        [WebInvoke(UriTemplate = "dissociate", Method = "POST")]
        [Description("Dissociate agents from hypervisor.")]
        [FaultContract(typeof(ServerError))]
        void DissociateAgentsFromHypervisor(StringCollection agentsIdentifiers);

        /// <summary>
        /// Latest metadata, as opposed to the cachedmetadata route; ForceAgentMetadataRefresh is
        /// the separate POST that requests a refresh.
        /// </summary>
        [WebGet(UriTemplate = "{agentId}/metadata")]
        [Description("Gets the latest metadata for an agent protected by Replay.")]
        [FaultContract(typeof(ServerError))]
        AgentMetadata GetAgentMetadataById(string agentId);

        [WebGet(UriTemplate = "{agentId}/cachedmetadata")]
        [Description("Gets cached metadata for an agent protected by Replay.")]
        [FaultContract(typeof(ServerError))]
        AgentMetadata GetCachedAgentMetadataById(string agentId);

        [WebGet(UriTemplate = "{agentId}/metadata/summary")]
        [Description("Gets latest summary metadata for an agent protected by Core.")]
        [FaultContract(typeof(ServerError))]
        AgentSummaryMetadata GetAgentSummaryMetadataById(string agentId);

        /// <summary>
        /// Together with the three routes above, this completes every pairing of latest or cached
        /// with full or summary metadata.
        /// </summary>
        [WebGet(UriTemplate = "{agentId}/cachedmetadata/summary")]
        [Description("Gets cached summary metadata for an agent protected by Replay.")]
        [FaultContract(typeof(ServerError))]
        AgentSummaryMetadata GetCachedAgentSummaryMetadataById(string agentId);

        /// <summary>
        /// Summary metadata read from the last recovery point rather than from the live or cached
        /// metadata.
        /// </summary>
        [WebGet(UriTemplate = "{agentId}/rpmetadata/summary")]
        [Description("Gets summary metadata for an agent from last recovery point.")]
        [FaultContract(typeof(ServerError))]
        AgentSummaryMetadata GetAgentSummaryMetadataFromLastRp(string agentId);

        /// <summary>
        /// Uses a request body rather than a path id because the request may name a recovery point
        /// as well as the agent.
        /// </summary>
        [WebInvoke(UriTemplate = "agentos", Method = "POST")]
        [Description("Gets operating system details for the agent from the recovery point if ID is specified or from the metadata.")]
        [FaultContract(typeof(ServerError))]
        AgentOperatingSystem GetAgentOperatingSystem(AgentOperatingSystemRequest agentOperatingSystemRequest);

        [WebGet(UriTemplate = "{agentId}/details")]
        [Description("Gets all information required to display the Agent Details page in the GUI.")]
        [FaultContract(typeof(ServerError))]
        AgentDetailsInfo GetAgentDetails(string agentId);

        /// <summary>
        /// Both bounds arrive as text, so details/bulk?startIndex=20&amp;count=10 binds startIndex
        /// to "20" and count to "10".
        /// </summary>
        [WebGet(UriTemplate = "details/bulk?startIndex={startIndex}&count={count}")]
        [Description("Gets details for a range of agents.")]
        [FaultContract(typeof(ServerError))]
        AgentDetailsInfoCollection GetAgentDetailsBulk(string startIndex, string count);

        [WebGet(UriTemplate = "{agentId}/summaryInfo")]
        [Description("Gets summary agent information including summary metadata, recent associated alerts and recent recovery points.")]
        [FaultContract(typeof(ServerError))]
        AgentSummaryInfo GetAgentSummaryInfo(string agentId);

        /// <summary>
        /// Returns the same AgentDescriptor type that the query, pairing and ChangeAgentDescriptor
        /// operations accept.
        /// </summary>
        [WebGet(UriTemplate = "descriptors")]
        [Description("Gets simply information about the Agent.")]
        [FaultContract(typeof(ServerError))]
        AgentDescriptorCollection GetAgentDescriptors();

        /// <summary>
        /// Agent id from the path, MetadataCredentials as the body; the three routes below set
        /// single credential kinds with narrower body types.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/metadata/credentials", Method = "POST")]
        [Description("Sets credentials which used for metadata retrival for agent with specified Id")]
        [FaultContract(typeof(ServerError))]
        void SetAgentMetadataCredentials(string agentId, MetadataCredentials metadataCredentials);

        [WebInvoke(UriTemplate = "{agentId}/metadata/credentials/default", Method = "POST")]
        [Description("Sets the OS login credentials for metadata retrieval for the agent with the specified ID.")]
        [FaultContract(typeof(ServerError))]
        void SetAgentMetadataDefaultCredentials(string agentId, BaseCredentials defaultCredentials);

        /// <summary>
        /// Uses the same BaseCredentials type as the default route, so only the exchange route
        /// segment tells the two apart.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/metadata/credentials/exchange", Method = "POST")]
        [Description("Sets the Exchange credentials for metadata retrieval for the agent with the specified ID.")]
        [FaultContract(typeof(ServerError))]
        void SetAgentMetadataExchangeCredentials(string agentId, BaseCredentials exchangeCredentials);

        /// <summary>
        /// Only the SQL route has its own SqlCredentials body type.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/metadata/credentials/sql", Method = "POST")]
        [Description("Sets the SQL Server credentials for metadata retrieval for the agent with the specified ID.")]
        [FaultContract(typeof(ServerError))]
        void SetAgentMetadataSqlCredentials(string agentId, SqlCredentials sqlCredentials);

        /// <summary>
        /// No agent id in the route; the whole collection is the body.
        /// </summary>
        [WebInvoke(UriTemplate = "/metadata/setcredentials", Method = "POST")]
        [Description("Sets credentials which used for metadata retrival for specified collection of agents")]
        [FaultContract(typeof(ServerError))]
        void SetAgentsMetadataCredentials(AgentMetadataCredentialsCollection agentsMetadataCredentials);

        [WebInvoke(UriTemplate = "{agentId}/metadata/refresh", Method = "POST")]
        [Description("Forces metadata refresh for agent with specified Id")]
        [FaultContract(typeof(ServerError))]
        void ForceAgentMetadataRefresh(string agentId);

        /// <summary>
        /// The two-segment metadata/refresh route does not overlap the three-segment
        /// {agentId}/metadata/refresh route.
        /// </summary>
        [WebInvoke(UriTemplate = "/metadata/refresh", Method = "POST")]
        [Description("Forces metadata refresh for several agents with specified Ids")]
        [FaultContract(typeof(ServerError))]
        void ForceAgentsMetadataRefresh(AgentIdsCollection agentIds);

        /// <summary>
        /// Shares its route with SetAgentMetadataCredentials and is told apart by the GET verb.
        /// </summary>
        [WebGet(UriTemplate = "{agentId}/metadata/credentials")]
        [Description("Gets credentials which used for metadata retrival for agent with specified Id")]
        [FaultContract(typeof(ServerError))]
        MetadataCredentials GetAgentMetadataCredentials(string agentId);

        /// <summary>
        /// A POST because the id set needs a body; it returns the same collection type that
        /// SetAgentsMetadataCredentials accepts.
        /// </summary>
        [WebInvoke(UriTemplate = "/metadata/credentials", Method = "POST")]
        [Description("Gets credentials which used for metadata retrival for set of agents with specified Ids")]
        [FaultContract(typeof(ServerError))]
        AgentMetadataCredentialsCollection GetAgentsMetadataCredentials(AgentIdsCollection agentIds);

        /// <summary>
        /// The id comes from the path, and the options come in the DeleteAgentRequest body.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/delete", Method = "POST")]
        [Description("Deletes an agent from the core, optionally deletes the agent's recovery points and disables the agent's volumes as well.")]
        [FaultContract(typeof(ServerError))]
        void DeleteAgent(string agentId, DeleteAgentRequest deleteAgentRequest);

        /// <summary>
        /// The one-segment delete route does not overlap the two-segment {agentId}/delete route.
        /// </summary>
        [WebInvoke(UriTemplate = "delete", Method = "POST")]
        [Description ("Deletes agents from the core, optionally deletes the agent's recovery points and disables the agent's volumes as well.")]
        [FaultContract(typeof(ServerError))]
        void DeleteAgents(DeleteAgentsRequest deleteAgentsRequest);

        /// <summary>
        /// The path id selects the existing agent, and the body descriptor supplies the new address
        /// and credentials.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/descriptor", Method = "POST")]
        [Description("Changes the descriptor used for an existing agent, so the core will use a new caller-specified URI and credentials.")]
        [FaultContract(typeof(ServerError))]
        void ChangeAgentDescriptor(string agentId, AgentDescriptor agentDescriptor);

        [WebInvoke(UriTemplate = "pairing/repair", Method = "POST")]
        [Description("Attempts to re-establish pairing with an agent already protected by the core, possibly using new credentials.")]
        [FaultContract(typeof(ServerError))]
        void RepairPairing(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Takes a RepairAgentRequest instead of a bare descriptor and shares the pairing/ route
        /// prefix.
        /// </summary>
        [WebInvoke(UriTemplate = "pairing/repairAgent", Method = "POST")]
        [Description("Repair agent previously protected by this core")]
        [FaultContract(typeof(ServerError))]
        void RepairAgent(RepairAgentRequest request);

        /// <summary>
        /// Returns AgentPairingCheckResult, the same type as ValidateAgentProtectionAbility.
        /// </summary>
        [WebInvoke(UriTemplate = "query/checkpairing", Method = "PUT")]
        [Description("Connects to an agent specified in the descriptor (probably not currently protected by this core) " +
            "and checks if the agent is paired to this core or any core at all.")]
        [FaultContract(typeof(ServerError))]
        AgentPairingCheckResult CheckAgentPairing(AgentDescriptor agentDescriptor);

        [WebInvoke(UriTemplate = "query/validateVirtualMachine", Method = "PUT")]
        [Description("Connects to an agent specified in the descriptor (probably not currently protected by this core) " +
            "and validates virtual machine for pairing.")]
        [FaultContract(typeof(ServerError))]
        ValidateMachineResult ValidateVirtualMachine(ValidateMachineRequest request);

        /// <summary>
        /// Both values are path segments, so a name with a slash or other reserved characters must
        /// be URL-encoded.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/changeDisplayName/{newDisplayName}", Method = "POST")]
        [Description("Changes the display name used by the GUI for a given Agent.")]
        [FaultContract(typeof(ServerError))]
        void ChangeDisplayName(string agentId, string newDisplayName);

        [WebInvoke(UriTemplate = "{agentId}/changeHostName/{newHostName}", Method = "POST")]
        [Description("Changes the host name used in connecting to a given Agent.")]
        [FaultContract(typeof(ServerError))]
        void ChangeHostName(string agentId, string newHostName);

        /// <summary>
        /// The new port travels in an AgentPortChangeRequest body, unlike the name changes above.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/port", Method = "POST")]
        [Description("Changes port used in connecting to a given Agent.")]
        [FaultContract(typeof(ServerError))]
        void ChangePort(string agentId, AgentPortChangeRequest portChangeRequest);

        /// <summary>
        /// The family arrives as path text, not as a typed enum, so routing accepts any value.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/changeOperatingSystem/{operatingSystemFamily}", Method = "POST")]
        [Description("Sets specified OS Version (from the 'OperatingSystemFamily' enum) for the Hyper-V host-based agent. Other types are not supported.")]
        [FaultContract(typeof(ServerError))]
        void ChangeOperatingSystem(string agentId, string operatingSystemFamily);

        /// <summary>
        /// The cached and excluded routes below return the same GetVssWritersResponse type.
        /// </summary>
        [WebGet(UriTemplate = "{agentId}/writers")]
        [Description("Gets detailed information about VSS writers installed on the agent.")]
        [FaultContract(typeof(ServerError))]
        GetVssWritersResponse GetWriters(string agentId);

        [WebGet(UriTemplate = "{agentId}/cachedwriters")]
        [Description("Gets cached information about VSS writers installed on the agent.")]
        [FaultContract(typeof(ServerError))]
        GetVssWritersResponse GetCachedWriters(string agentId);

        [WebGet(UriTemplate = "{agentId}/excludedwriters")]
        [Description("Gets information about VSS writers that are excluded during transfer.")]
        [FaultContract(typeof(ServerError))]
        GetVssWritersResponse GetExcludedWriters(string agentId);

        /// <summary>
        /// Both ids come from the path, so the POST has no body parameter.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/changeRepository/{repositoryId}", Method = "POST")]
        [Description("Assigns a repository to an agent which was added to replication.")]
        [FaultContract(typeof(ServerError))]
        void SetReplicatedAgentRepository(string agentId, string repositoryId);

        /// <summary>
        /// Same AddAgentRequest type as AddAgent, but it returns void, so a valid request yields
        /// only a normal reply.
        /// </summary>
        [WebInvoke(UriTemplate = "validateAgentCreationParameters", Method = "POST")]
        [Description("Validate agent creation parameters.")]
        [FaultContract(typeof(ServerError))]
        void ValidateAgentCreationParameters(AddAgentRequest addAgentRequest);

        [WebInvoke(UriTemplate = "validateAgentCreationParametersForDeploy", Method = "POST")]
        [Description("Validate agent creation parameters for deploy.")]
        [FaultContract(typeof(ServerError))]
        void ValidateAgentCreationParametersForDeploy(AgentDescriptor esxServerHostDescriptor);

        [WebInvoke(UriTemplate = "updateAgentCredentialsForEsxServer", Method = "POST")]
        [Description(" Update agent credentials for ESXi server and its virtual machines.")]
        [FaultContract(typeof(ServerError))]
        void UpdateAgentCredentialsForEsxServer(AgentDescriptor esxServerHostDescriptor);

        [WebInvoke(UriTemplate = "updateAgentCredentialsForHyperVServer", Method = "POST")]
        [Description(" Update agent credentials for Hyper-V server and its virtual machines.")]
        [FaultContract(typeof(ServerError))]
        void UpdateAgentCredentialsForHyperVServer(AgentDescriptor hyperVServerHostDescriptor);

        /// <summary>
        /// useNtlm binds as text, so ?useNtlm=true passes "true"; the descriptor is the body. The
        /// agent id comes back as a Guid, while the id-based routes take strings.
        /// </summary>
        [WebInvoke(UriTemplate = "verifyConnection/?useNtlm={useNtlm}", Method = "POST")]
        [Description("Trying to connect to agent and return its Id.")]
        [FaultContract(typeof(ServerError))]
        Guid VerifyConnect(string useNtlm, AgentDescriptor agentDescriptor);

        [WebInvoke(UriTemplate = "verifyClusterAddress", Method = "POST")]
        [Description("Verify if provided address is cluster")]
        [FaultContract(typeof(ServerError))]
        bool IsClusterAddress(AgentDescriptor agentDescriptor);

        [WebInvoke(UriTemplate = "validateAgentProtectionAbility", Method = "POST")]
        [Description("Verify if the Agent can be protected")]
        [FaultContract(typeof(ServerError))]
        AgentPairingCheckResult ValidateAgentProtectionAbility(AgentDescriptor agentDescriptor);

        /// <summary>
        /// The route puts the repository before the agent, the reverse of GetAgentInfoByRepository;
        /// name binding still sends each segment to the matching parameter.
        /// </summary>
        [WebGet(UriTemplate = "{repositoryId}/{agentId}/writers")]
        [Description("Gets metadata for agent in mounted backup repositository.")]
        [FaultContract(typeof(ServerError))]
        AgentMetadata GetBackupAgentMetadata(string agentId, string repositoryId);

        /// <summary>
        /// Agent from the path, schedule changes in the body.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/setSchedule", Method = "POST")]
        [Description("Sets or updates schedule for volumes")]
        [FaultContract(typeof(ServerError))]
        void SetScheduleForVolumes(string agentId, VolumeScheduleUpdateRequest volumeScheduleUpdateRequest);

        [WebInvoke(UriTemplate = "{agentId}/setstorageConfiguration", Method = "POST")]
        [Description("Restores storage configuration if it was determined for agent")]
        [FaultContract(typeof(ServerError))]
        void SetStorageConfiguration(string agentId, AgentProtectionStorageConfiguration storageConfiguration);

        [WebInvoke(UriTemplate = "query/agentFeatures", Method = "PUT")]
        [Description("Connects to an agent specified in the descriptor (probably not currently protected by this core) " +
            "and requests the agent's features.")]
        [FaultContract(typeof(ServerError))]
        AgentFeatures GetAgentFeatures(AgentDescriptor agentDescriptor);

        /// <summary>
        /// agentId is the only parameter and comes from the path, so this POST has no body
        /// parameter.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/isChangingRepositoryAllowed", Method = "POST")]
        [Description("Verify if changing repository is allowed for current agent")]
        [FaultContract(typeof(ServerError))]
        bool IsChangingRepositoryAllowed(string agentId);

        /// <summary>
        /// Void validator; any outcome other than a normal reply arrives as a fault.
        /// </summary>
        [WebInvoke(UriTemplate = "validateSelfProtectRestriction", Method = "POST")]
        [Description("Validates self protection restriction")]
        [FaultContract(typeof(ServerError))]
        void ValidateSelfProtectRestriction(StringCollection agentsIdentifiers);

        /// <summary>
        /// Separate from ForceAgentMetadataRefresh; its route differs only in the OracleMetadata
        /// segment.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/OracleMetadata/refresh", Method = "POST")]
        [Description("Forces Oracle metadata refresh for agent with specified Id")]
        [FaultContract(typeof(ServerError))]
        void ForceAgentOracleMetadataRefresh(string agentId);

        [WebInvoke(UriTemplate = "isAgentAlreadyProtectedWithAnotherType", Method = "POST")]
        [Description("Verifies if agent already protected with another type")]
        [FaultContract(typeof(ServerError))]
        bool IsAgentAlreadyProtectedWithAnotherType(AgentDescriptor agentDescriptor);

        /// <summary>
        /// The full namespace qualification selects the type from Replay.Core.Contracts.Metadata
        /// among the several imported Metadata namespaces.
        /// </summary>
        [WebGet(UriTemplate = "{agentId}/agentMetadataGatheringSettings")]
        [Description("Gets metadata gathering settings of specfied agent")]
        [FaultContract(typeof(ServerError))]
        Replay.Core.Contracts.Metadata.AgentMetadataGatheringSettings GetAgentMetadataGatheringSettings(string agentId);

        /// <summary>
        /// Shares its route with the getter above and is told apart by PUT; the settings are the
        /// body.
        /// </summary>
        [WebInvoke(UriTemplate = "{agentId}/agentMetadataGatheringSettings", Method = "PUT")]
        [Description("Sets metadata gathering settings of specfied agent")]
        [FaultContract(typeof(ServerError))]
        void SetAgentMetadataGatheringSettings(string agentId, Replay.Core.Contracts.Metadata.AgentMetadataGatheringSettings settings);
    }
}
