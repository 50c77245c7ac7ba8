/*
 * Serializable list of LogFile entries, each written as a logFile item.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Sql.Base
{
    [CollectionDataContract(Name = "logFiles", ItemName = "logFile", Namespace = Constants.ManagementApiContractNamespace)]
    public class LogFilesCollection : Collection<LogFile>
    {
    }
}
