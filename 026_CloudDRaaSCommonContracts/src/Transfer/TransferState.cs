/*
 * Serializable transfer progress states; None is the default zero value.
 */
using System;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    [Serializable]
    public enum TransferState
    {
        None,
        Pending,
        InProgress,
        Succeeded,
        Failed
    }
}
