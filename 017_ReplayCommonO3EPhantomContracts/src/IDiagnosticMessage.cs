/*
 * Pairs an operation type flag with the operation object it describes.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using Operations;

    public interface IDiagnosticMessage
    {
        OperationTypes OperationType { get; set; }
        BaseOperation Operation { get; set; }
    }
}
