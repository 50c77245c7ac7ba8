/*
 * List of Guids holding the repository ids of a RepositoryReportRequest. It is serialized under
 * the databaseCoreIds element name, with one coreId element per id.
 */
namespace Replay.Reporting.Contracts
{
   using System;
   using System.Collections.ObjectModel;
   using System.Runtime.Serialization;

   [Serializable]
   [CollectionDataContract(Name = "databaseCoreIds",
                           ItemName = "coreId",
                           Namespace = ManagementNamespace.Namespace)]
   public class RepositoryIdsCollection : Collection<Guid>
   {
      public RepositoryIdsCollection()
      {
      }
   }
}
