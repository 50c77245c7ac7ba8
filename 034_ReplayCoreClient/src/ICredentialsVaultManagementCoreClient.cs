/*
 * Declares the client contract for the credentials vault: adding, reading, updating, deleting and
 * merging stored accounts, and listing the systems linked to an account. Each call has a blocking
 * form and a Start-prefixed Task form. The reads also take a knownETag and return a
 * CachedResponse. Single-item and bulk forms sit side by side, with the bulk forms taking
 * CredentialsAccountsCollection or StringCollection.
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.CredentialsVault;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface ICredentialsVaultManagementCoreClient
	{
		void ResetConnection();
		/// <summary>
		/// The single add returns the new account's Guid, while the bulk AddAccounts returns
		/// nothing, so a caller that needs the new ids gets them only from the single form or a
		/// later read.
		/// </summary>
		Guid AddAccount( CredentialsAccount account );
		Task<Guid> StartAddAccount( CredentialsAccount account );
		void AddAccounts( CredentialsAccountsCollection accounts );
		Task StartAddAccounts( CredentialsAccountsCollection accounts );
		/// <summary>
		/// Accounts are looked up by a string id, while AddAccount hands back a Guid, so a caller
		/// has to convert the Guid to a string before using it here.
		/// </summary>
		CredentialsAccount GetAccount( string accountId );
		Task<CredentialsAccount> StartGetAccount( string accountId );
		CachedResponse<CredentialsAccount> CachedGetAccount( string accountId, string knownETag );
		Task<CachedResponse<CredentialsAccount>> StartCachedGetAccount( string accountId, string knownETag );
		CredentialsAccountsCollection GetAllAccounts();
		Task<CredentialsAccountsCollection> StartGetAllAccounts();
		CachedResponse<CredentialsAccountsCollection> CachedGetAllAccounts( string knownETag );
		Task<CachedResponse<CredentialsAccountsCollection>> StartCachedGetAllAccounts( string knownETag );
		CredentialsAccountConnectedSystemsCollection GetAccountRelatedSystems( string accountId );
		Task<CredentialsAccountConnectedSystemsCollection> StartGetAccountRelatedSystems( string accountId );
		CachedResponse<CredentialsAccountConnectedSystemsCollection> CachedGetAccountRelatedSystems( string accountId,
		                                                                                             string knownETag );
		Task<CachedResponse<CredentialsAccountConnectedSystemsCollection>> StartCachedGetAccountRelatedSystems(
			string accountId, string knownETag );
		void UpdateAccount( CredentialsAccount account );
		Task StartUpdateAccount( CredentialsAccount account );
		void UpdateAccounts( CredentialsAccountsCollection accounts );
		Task StartUpdateAccounts( CredentialsAccountsCollection accounts );
		void DeleteAccount( string accountId );
		Task StartDeleteAccount( string accountId );
		void DeleteAccounts( StringCollection accountIds );
		Task StartDeleteAccounts( StringCollection accountIds );
		/// <summary>
		/// Both ids are plain strings, so swapping them still compiles; the declared order is
		/// source first, then target.
		/// </summary>
		void MergeAccounts( string sourceAccountId, string targetAccountId );
		Task StartMergeAccounts( string sourceAccountId, string targetAccountId );
	}
}
