/*
 * Serializable list of connected-system entries. The CollectionDataContract attribute names the
 * list and each item element in the API namespace, and a second constructor builds the list from
 * an existing sequence.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.CredentialsVault
{
    [CollectionDataContract(Name = "credentialsAccountConnectedSystemsCollection", ItemName = "credentialsAccountConnectedSystem", Namespace = ProvisioningNamespaces.ApiNamespace)]
    public class CredentialsAccountConnectedSystemsCollection : Collection<CredentialsAccountConnectedSystem>
    {
        public CredentialsAccountConnectedSystemsCollection()
        {
        }

        public CredentialsAccountConnectedSystemsCollection(IEnumerable<CredentialsAccountConnectedSystem> credentialsAccountConnectedSystem)
        {
            // Fills the new collection from the given sequence through the AddRange extension
            // imported from CollectionAlgorithms.
            this.AddRange(credentialsAccountConnectedSystem);
        }
    }
}
