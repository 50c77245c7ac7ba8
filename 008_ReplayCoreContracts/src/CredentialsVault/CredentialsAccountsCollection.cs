/*
 * Serializable list of credentials accounts, named for the API namespace, which can be built empty
 * or seeded from any existing sequence of accounts.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.CredentialsVault
{
    [CollectionDataContract(Name = "credentialsAccountsCollection", ItemName = "credentialsAccount", Namespace = ProvisioningNamespaces.ApiNamespace)]
    public class CredentialsAccountsCollection : Collection<CredentialsAccount>
    {
        public CredentialsAccountsCollection()
        {
        }

        public CredentialsAccountsCollection(IEnumerable<CredentialsAccount> credentialsAccount)
        {
            // Seeds the list through the imported AddRange extension.
            this.AddRange(credentialsAccount);
        }
    }
}
