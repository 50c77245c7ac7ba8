/*
 * Plain settable pair of a record id and a block number, with no logic.
 */
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public class MissingBlockInfo
    {
        public ulong RecordId
        {
            set; get;
        }

        public BlockNumber BlockNumber
        {
            set; get;
        }
    }
}
