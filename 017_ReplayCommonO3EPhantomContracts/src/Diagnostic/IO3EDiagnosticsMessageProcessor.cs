/*
 * Declares calls that report a storage operation for diagnostics. The generic operation type T
 * picks the call, and the operation is identified either by file names or by scids. Each call
 * returns an IDisposable.
 */
namespace Replay.Common.O3E.Phantom.Contracts.Diagnostic
{
    using System;
    using Operations;
    using O3E = Operations.O3E;

    public interface IO3EDiagnosticsMessageProcessor : IDisposable
    {
        /// <summary>
        /// Data operations carry only a device name and a size, with no file.
        /// </summary>
        IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, UInt64 dataSize) where T : DataOperation;

        IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string fileName) where T : BaseOperation;

        IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string fileName, UInt64 offset, UInt64 length) where T : InputOutputOperation;

        IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string sourceFile, string targetFile, UInt64 offset, UInt64 length) where T : CrossFileOperation;

        IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string sourceFile, string targetFile) where T : O3E.ChangesetOperation;

        /// <summary>
        /// Named separately because its parameter types match the InputOutputOperation overload
        /// above, and C# cannot overload on generic constraints alone.
        /// </summary>
        IDisposable SendMessageResize<T>(OperationTypes operationType, string deviceName, string fileName, UInt64 oldSize, UInt64 newSize) where T : O3E.ResizeOperation;

        /// <summary>
        /// Scid-based overloads place operationType after the ids, which keeps their signatures
        /// apart from the name-based ones.
        /// </summary>
        IDisposable SendMessage<T>(string deviceName, UInt64 scid, OperationTypes operationType) where T : BaseOperation;

        IDisposable SendMessage<T>(string deviceName, UInt64 scid, OperationTypes operationType, UInt64 offset, UInt64 length) where T : InputOutputOperation;

        IDisposable SendMessage<T>(string deviceName, UInt64 sourceScid, UInt64 targetScid, OperationTypes operationType, UInt64 offset, UInt64 length) where T : CrossFileOperation;

        IDisposable SendMessage<T>(string deviceName, UInt64 sourceScid, UInt64 targetScid, OperationTypes operationType) where T : O3E.ChangesetOperation;

        /// <summary>
        /// The scid resize form puts operationType before the scid, so its parameter types differ
        /// from the scid InputOutputOperation overload.
        /// </summary>
        IDisposable SendMessage<T>(string deviceName, OperationTypes operationType, UInt64 scid, UInt64 oldSize, UInt64 newSize) where T : O3E.ResizeOperation;

        /// <summary>
        /// Free-form message built from a format string and its arguments.
        /// </summary>
        IDisposable SendCustomMessage(string messageFormat, params object[] parameters);
    }
}
