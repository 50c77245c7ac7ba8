/*
 * Declares the WCF contract of the license portal bridge. Each operation is a POST whose arguments
 * travel in the request body, because no UriTemplate carries variables. The contract is marked
 * with the certificate authentication value of CloudServiceContract. Operations read or change
 * cores, users, roles, groups, licenses, downloads and reporting data, and many of the changing
 * ones name the acting user through a callerId Guid. Groups are addressed by Guid, some license
 * details by int id, and core licenses and extensions by string.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cloud.Common.Contracts.Common;
using Cloud.Common.Contracts.Common.Query;
using Cloud.Common.Contracts.LicensePortalBridge.Downloads;
using Cloud.Common.Contracts.LicensePortalBridge.Licensing;
using Cloud.Common.Contracts.LicensePortalBridge.PowerBI;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	[ServiceContract(Namespace = "http://licenseportal.example/v7/2016/03")]
	[CloudServiceContract(Namespace = "saas",
		AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
	public interface ILicensePortalBridgeCloudService : ICloudService
	{
		/// <summary>
		/// This is one of only two operations here that return PagedResponse; the other is
		/// GetUsersByGroups. The request object is the sole input, so every filter and paging
		/// choice travels inside it.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/cores")]
		PagedResponse<CoreInformation> GetCoresByGroups(GetCoresByGroupsRequest request);

		/// <summary>
		/// A bare Guid forms the whole request body, as in many operations below, because the route
		/// names no variable to take it from.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/core-info")]
		CoreGroupInformation GetInfoByCore(Guid coreId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/users")]
		PagedResponse<UserInformation> GetUsersByGroups(UserByGroupsRequest request);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/user")]
		UserProfile GetUserProfile(Guid userId);

		/// <summary>
		/// Returns the same RoleInformation type, for the same group Guid input, as
		/// GetRolesWithPrivilegesForGroup below, but on its own route.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/group-roles")]
		IEnumerable<RoleInformation> GetRolesForGroup(Guid groupIdentifier);


		/// <summary>
		/// Like its neighbours this method has an OperationContract attribute, so WCF
		/// exposes it as an operation and the route is served.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/group-roles-privileges")]
		IEnumerable<RoleInformation> GetRolesWithPrivilegesForGroup(Guid groupIdentifier);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/extended-groups-info")]
		IEnumerable<ExtendedGroupInfo> GetExtendedGroupsInfo(IEnumerable<Guid> groupsIdentifier);

		/// <summary>
		/// Returns void but is not one-way, so the caller still waits for a reply and a service
		/// fault reaches it as an error. The same holds for every void operation here.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/change-roles")]
		void ChangeUserRoles(UserRolesRequest request);

		/// <summary>
		/// Both key lookups take the same group Guid and return a string. The caller picks the key
		/// form by choosing this route or the legacy one.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/phone-home-key")]
		string GetPhoneHomeKeyByGroupGuid(Guid groupIdentifier);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/legacy-phone-home-key")]
		string GetLegacyPhoneHomeKeyByGroupGuid(Guid groupIdentifier);

		/// <summary>
		/// The beta, license and session recording agreements each pair a bool query with a void
		/// accept keyed by user Guid. Only session recording also has an UnAccept operation to
		/// clear it.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/is-beta-agreement-accepted")]
		bool IsBetaAgreementAccepted(Guid userId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/accept-beta-agreement")]
		void AcceptBetaAgreement(Guid userId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/is-license-agreement-accepted")]
		bool IsLicenseAgreementAccepted(Guid userId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/accept-license-agreement")]
		void AcceptLicenseAgreement(Guid userId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/is-session-recording-accepted")]
		bool IsSessionRecordingAccepted(Guid userId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/accept-session-recording")]
		void AcceptSessionRecording(Guid userId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/unaccept-session-recording")]
		void UnAcceptSessionRecording(Guid userId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/user-root-groups-info")]
		IEnumerable<ExtendedGroupInfo> GetUserRootGroupsInfo(Guid userId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/user-groups-info")]
		IEnumerable<ExtendedGroupInfo> GetClosestSubgroupsInfo(Guid parentIdentifier);

		/// <summary>
		/// Adds one role from a group Guid and a RoleInfo and returns a RoleInfo. EditGroupRoles
		/// passes whole RoleInfo items, while DeleteGroupRoles passes only role Guids.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/add-role-to-group")]
		RoleInfo AddRoleToGroup(Guid groupIdentifier, RoleInfo roleInfo);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/edit-group-roles")]
		void EditGroupRoles(Guid groupIdentifier, IEnumerable<RoleInfo> rolesInfo);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/delete-group-roles")]
		void DeleteGroupRoles(Guid groupIdentifier, IEnumerable<Guid> rolesIds);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/count-licensed-agents")]
		IEnumerable<AgentChartData> GetTotalAmountOfLicensedAgents(ReportingInfo reportingInfo);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/used-protected-volumes")]
		IEnumerable<AgentChartData> GetUsedProtectedVolumesSpace(ReportingInfo reportingInfo);

		/// <summary>
		/// Returns a Guid, while ResendInviteUserToGroup at the end of the contract takes the same
		/// UserInvitationRequest and callerId and returns nothing.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/invite-user-to-group")]
		Guid InviteUserToGroup(UserInvitationRequest model, Guid callerId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/delete-users-from-group")]
		void DeleteUsers(IEnumerable<Guid> userIds, Guid groupIdentifier, Guid callerId);

		/// <summary>
		/// The four group license reads share one Guid input and the GroupLicenses result. Only the
		/// route selects which family is read.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-mixed-licenses")]
		GroupLicenses GetMixedLicenses(Guid groupIdentifier);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-software-licenses")]
		GroupLicenses GetSoftwareLicenses(Guid groupIdentifier);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-appliance-licenses")]
		GroupLicenses GetApplianceLicenses(Guid groupIdentifier);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-foglight-licenses")]
		GroupLicenses GetFoglightLicenses(Guid groupIdentifier);

		/// <summary>
		/// NPH and appliance details are keyed by int ids, while GetSoftwareLicenseDetails takes
		/// the group Guid, so callers must pass the id kind that each route expects.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/nph-license-details")]
		LicenseNumber GetNPHLicenseDetails(int licenseId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/nph-key-details")]
		NPHKeyDetails GetNPHKeyDetails(int keyId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/software-license-details")]
		LicenseNumber GetSoftwareLicenseDetails(Guid groupIdentifier);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/appliance-license-details")]
		ApplianceLicenseDetails GetApplianceLicenseDetails(int licenseId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-group-contacts-for-powerbi")]
		ICollection<GroupsContactResponse> GetRootGroupsContactForPowerBI(GroupsContactRequest request);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/save-license-extensions")]
		void SaveExtensions(string targetLicense, IEnumerable<string> extensions, Guid callerId);

		/// <summary>
		/// Clients post to the route string exactly as written. Renaming the method leaves the
		/// route unchanged, and editing the string breaks those callers.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/assing-core-license")]
		void AssignCoreLicense(Guid coreId, string license, Guid callerId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/block-cores")]
		void BlockCores(IEnumerable<Guid> coreIds, Guid callerId);

		/// <summary>
		/// The UnblockActionDefinition argument chooses the agent outcome. Its zero value is
		/// KeepAgentsBlocked, so a default argument keeps agents blocked; UnblockMachines works the
		/// same way.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/unblock-cores")]
		void UnblockCores(IEnumerable<Guid> coreIds, UnblockActionDefinition unblockAction, Guid callerId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-machines-status")]
		IEnumerable<AgentCoreLicensingStatus> GetMachinesStatus(Guid groupIdentifier);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-machines-status-by-groups")]
		IEnumerable<AgentCoreLicensingStatus> GetMachinesStatusByGroups(IEnumerable<Guid> groupIdentifiers);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/block-machines")]
		void BlockMachines(IEnumerable<ChangeBlockStateMachineModel> machineModels, Guid callerId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/unblock-machines")]
		void UnblockMachines(IEnumerable<ChangeBlockStateMachineModel> machineModels, UnblockActionDefinition unblockAction, Guid callerId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/add-subgroup")]
		Guid AddSubgroup(Guid parentIdentifier, string displayName, Guid callerId);

		/// <summary>
		/// Adds the GroupCategory argument that AddSubgroup lacks, and both return a Guid.
		/// GroupCategory.Undefined is 0, so a default category sends Undefined.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/add-subgroup-category")]
		Guid AddSubgroupCategory(Guid parentIdentifier, string displayName, Guid callerId, GroupCategory category);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/change-subgroup-category")]
		void ChangeSubgroupCategory(Guid groupIdentifier, Guid callerId, GroupCategory category);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/delete-groups")]
		void DeleteGroups(IEnumerable<Guid> portalIdentifiers, Guid callerId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-downloads")]
		IEnumerable<DownloadDetails> GetDownloadsDetails();

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/generate-download-link")]
		string GenerateDownloadLink(Guid groupIdentifier, int downloadId, bool oldPlatformVersion, Guid callerId);

		/// <summary>
		/// Works like GenerateDownloadLink without the group Guid, taking the same download id,
		/// platform flag and callerId.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/generate-default-download-link")]
		string GenerateDefaultDownloadLink(int downloadId, bool oldPlatformVersion, Guid callerId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-maintenance-expiration-date")]
		MaintenanceExpirationInfo GetMaintenanceExpirationDate(Guid rootGroupId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-all-roots")]
		IEnumerable<GroupInfo> GetAllRoots();

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-group-by-tims-license-number")]
		GroupInfo GetGroupByLicenseNumber(string licenseNumber);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-subgroups-tree")]
		IEnumerable<SubgroupsInfo> GetSubgroups(Guid groupId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/user-by-token")]
		UserProfile GetUserProfileByToken(string token);

		/// <summary>
		/// Results come back as a Dictionary, so each string key appears once, paired with one
		/// LicenseNumberType.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/add-licenses")]
		Dictionary<string, LicenseNumberType> AddLicenses(AddLicensesRequest addLicensesRequest);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-account-tree")]
		SubgroupsInfo GetGroupsTree(Guid accountId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/get-account-root")]
		Guid GetRootIdByAccountId(Guid accountId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/update-last-login-time")]
		void UpdateLastLoginTime(Guid userId);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/move-core-licenses")]
		void MoveCoreLicenses(IEnumerable<string> licenses, Guid targetGroup);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/delete-cores-by-user")]
		void DeleteCoresByUser(IEnumerable<Guid> coreIdentifiers, Guid callerId);

		/// <summary>
		/// Differs from DeleteCoresByUser only in carrying no callerId.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/delete-cores-by-services")]
		void DeleteCoresByServices(IEnumerable<Guid> coreIdentifiers);

		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "/resend-invite-user-to-group")]
		void ResendInviteUserToGroup(UserInvitationRequest model, Guid callerId);
	}
}
