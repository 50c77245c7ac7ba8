namespace Replay.Core.Contracts.CredentialsVault
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>
    /// This interface allows working with Credentials Vault credentials and systems associated with credentials. 
    /// </summary>
    /// <remarks>
    /// Through this interface, credentials stored in the Credentials Vault can be viewed, modified, and deleted. In addition, the specific systems associated with specified credentials can be retrieved.
    /// </remarks>
    [ServiceContract(Namespace = "http://management.example/management/api/2010/05")]
    [ManagementService("credentialsVault/")]
    [Description("Management API for credentials in the Credentials Vault. Each Core has a single Credentials Vault.")]
    public interface ICredentialsVaultManagement : IManagementService
    {
        /// <summary>
        /// Adds the account.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <returns>Guid.</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "addAccount", Method = "PUT")]
        [Description("Creates a new account in the Credentials Vault.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        Guid AddAccount(CredentialsAccount account);

        /// <summary>
        /// Adds the accounts.
        /// </summary>
        /// <param name="accounts">The accounts.</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "addAccounts", Method = "PUT")]
        [Description("Creates multiple new accounts in the Credentials Vault.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void AddAccounts(CredentialsAccountsCollection accounts);

        /// <summary>
        /// Gets the account.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <returns>CredentialsAccount.</returns>
        [OperationContract]
        [WebGet(UriTemplate = "account/{accountId}")]
        [Description("Gets an information about the specified account from the Credentials Vault. The account is found by AccountId property of CredentialsAccount contract.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        CredentialsAccount GetAccount(string accountId);

        /// <summary>
        /// Gets all accounts.
        /// </summary>
        /// <returns>List of credentials account.</returns>
        [OperationContract]
        [WebGet(UriTemplate = "accounts")]
        [Description("Gets an information about all accounts in the Credentials Vault.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        CredentialsAccountsCollection GetAllAccounts();

        /// <summary>
        /// Gets the account related systems.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <returns>Credentials account connected systems collection.</returns>
        [OperationContract]
        [WebGet(UriTemplate = "accountSystems/{accountId}")]
        [Description("Gets a list of the systems related to the specified account from the Credentials Vault. The account is found by AccountId property of CredentialsAccount contract.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        CredentialsAccountConnectedSystemsCollection GetAccountRelatedSystems(string accountId);

        /// <summary>
        /// Updates the account.
        /// </summary>
        /// <param name="account">The account.</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "updateAccount", Method = "PUT")]
        [Description("Updates an account in the Credentials Vault. The account is found by AccountId property of CredentialsAccount contract. Other properties are updated.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void UpdateAccount(CredentialsAccount account);

        /// <summary>
        /// Updates the accounts.
        /// </summary>
        /// <param name="accounts">The accounts.</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "updateAccounts", Method = "PUT")]
        [Description("Updates a set of accounts in the Credentials Vault. The accounts are found by AccountId properties of CredentialsAccount contract. Other properties are updated.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void UpdateAccounts(CredentialsAccountsCollection accounts);

        /// <summary>
        /// Deletes the account.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "removeAccount/{accountId}", Method = "POST")]
        [Description("Removes the specified account from the Credentials Vault. The account is found by AccountId property of CredentialsAccount contract.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void DeleteAccount(string accountId);

        /// <summary>
        /// Deletes the accounts.
        /// </summary>
        /// <param name="accountIds">The account ids.</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "removeAccounts", Method = "POST")]
        [Description("Removes the specified accounts from the Credentials Vault. The accounts are found by AccountId properties of CredentialsAccount contract.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void DeleteAccounts(StringCollection accountIds);

        /// <summary>
        /// Merges accounts.
        /// </summary>
        /// <param name="sourceAccountId">Source account's id</param>
        /// <param name="targetAccountId">Target account's id</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "mergeAccounts/{sourceAccountId}/{targetAccountId}", Method = "POST")]
        [Description("Merge the source account with the target account. The accounts are found by AccountId properties of CredentialsAccount contract.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void MergeAccounts(string sourceAccountId, string targetAccountId);
    }
}
