namespace Replay.Core.Contracts.CredentialsVault
{
    using System;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// Serves as a gateway to the Credentials Vault
    /// </summary>
    public interface ICredentialsVaultService : IService, IDisposable
    {
        /// <summary>
        /// Creates the account.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <returns>Guid.</returns>
        Guid CreateAccount(CredentialsAccount account);

        /// <summary>
        /// Gets the account.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <param name="withPassword">If <see langword="true" /> account with password will be returned; otherwise password will be empty.</param>
        /// <param name="countUsage">if set to <c>true</c> [count usage].</param>
        /// <returns>CredentialsAccount.</returns>
        CredentialsAccount GetAccount(string accountId, bool withPassword = false, bool countUsage = true);

        /// <summary>
        /// Deletes the account.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        void DeleteAccount(string accountId);

        /// <summary>
        /// Updates the account.
        /// </summary>
        /// <param name="account">The account.</param>
        void UpdateAccount(CredentialsAccount account);

        /// <summary>
        /// Gets the account related systems.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <returns>Credentials account connected systems collection.</returns>
        CredentialsAccountConnectedSystemsCollection GetAccountRelatedSystems(string accountId);

        /// <summary>
        /// Gets all accounts.
        /// </summary>
        /// <param name="withPassword">If <see langword="true" /> accounts with password will be returned; otherwise passwords will be empty.</param>
        /// <returns>List of credentials account.</returns>
        CredentialsAccountsCollection GetAllAccounts(bool withPassword = false);

        /// <summary>
        /// Merges two accounts.
        /// </summary>
        /// <param name="sourceAccountId">Source account ID</param>
        /// <param name="targetAccountId">Target account ID</param>
        void MergeAccounts(string sourceAccountId, string targetAccountId);
   }
}
