/*
 * List of Guids that serializes as a databaseCoreIds element with one coreId element per id.
 * CoreReportRequest uses it for its core ids.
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
   public class DatabaseCoreIdsCollection : Collection<Guid>
   {
   }
}
