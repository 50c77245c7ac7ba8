namespace Replay.Common.O3E.Phantom.Implementation.Diagnostics
{
    using System;

    using Replay.Common.O3E.Phantom.Contracts;
    using Replay.Common.O3E.Phantom.Contracts.Diagnostic;
    using Replay.Common.O3E.Phantom.Contracts.Operations;
    using Replay.Common.O3E.Phantom.Contracts.Operations.O3E;

    /// <summary>
    /// IO3E diagnostics message processor.
    /// </summary>
    public class StubDiagnosticMessageProcessor : IO3EDiagnosticsMessageProcessor, IDisposable
    {
        #region Disposable interface methods

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion Disposable interface methods

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="dataSize">Data size.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, ulong dataSize) where T : DataOperation
        {
            // Returns null instead of a handle, so nothing is timed or tracked. A using statement
            // on the result skips Dispose for null.
            return null;
        }

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="fileName">File system object name.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string fileName) where T : BaseOperation
        {
            // No entry is recorded for the file. Calling Dispose directly on the result without a
            // null check would throw.
            return null;
        }

        /// <summary>
        /// Sends IO operation.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="fileName">File system object name.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string fileName, ulong offset, ulong length) where T : InputOutputOperation
        {
            // Offset and length are ignored. With nothing tracked, no long-running warning is ever
            // raised.
            return null;
        }

        /// <summary>
        /// Sends cross-file IO operation.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="sourceFile">Source file name.</param>
        /// <param name="targetFile">Target file name.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string sourceFile, string targetFile, ulong offset, ulong length) where T : CrossFileOperation
        {
            // Source and target names are dropped. Callers get null, not a handle, and must allow
            // for that.
            return null;
        }

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="sourceFile">Source file name.</param>
        /// <param name="targetFile">Target file name.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string sourceFile, string targetFile) where T : ChangesetOperation
        {
            // Nothing is logged for this pair of files. The null result must be checked before
            // calling Dispose directly.
            return null;
        }

        /// <summary>
        /// Sends resize message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="oldSize">Old size.</param>
        /// <param name="newSize">New size.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessageResize<T>(OperationTypes operationType, string deviceName, string fileName, ulong oldSize, ulong newSize) where T : ResizeOperation
        {
            // Old and new sizes are ignored. No performance logger or timer exists in this class,
            // so nothing is reported.
            return null;
        }

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(string deviceName, ulong scid, OperationTypes operationType) where T : BaseOperation
        {
            // The scid is ignored. The result is always null here, as in every method of this
            // class.
            return null;
        }

        /// <summary>
        /// Sends IO operation.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="scid">Scid.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(string deviceName, ulong scid, OperationTypes operationType, ulong offset, ulong length) where T : InputOutputOperation
        {
            // No timing happens for this read or write range. Callers wrapping the result in using
            // are unaffected by the null.
            return null;
        }

        /// <summary>
        /// Sends cross-file IO operation.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="sourceScid">Source scid.</param>
        /// <param name="targetScid">Target scid.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(string deviceName, ulong sourceScid, ulong targetScid, OperationTypes operationType, ulong offset, ulong length) where T : CrossFileOperation
        {
            // Source and target scids are discarded, and no outstanding-operation entry is ever
            // created.
            return null;
        }

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="sourceScid">Source scid.</param>
        /// <param name="targetScid">Target scid.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(string deviceName, ulong sourceScid, ulong targetScid, OperationTypes operationType) where T : ChangesetOperation
        {
            // Returns null. Any code that assumes a handle and disposes it without a null check
            // fails here.
            return null;
        }

        /// <summary>
        /// Sends resize message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="scid">Scid.</param>
        /// <param name="oldSize">Old size.</param>
        /// <param name="newSize">New size.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(string deviceName, OperationTypes operationType, ulong scid, ulong oldSize, ulong newSize) where T : ResizeOperation
        {
            // The resize is not recorded. Sizes and scid are accepted only to satisfy the
            // interface.
            return null;
        }

        /// <summary>
        /// Sends custom message.
        /// </summary>
        /// <param name="messageFormat">Message in format.</param>
        /// <param name="parameters">Format parameters.</param>
        public IDisposable SendCustomMessage(string messageFormat, params object[] parameters)
        {
            // The format string is never applied, so a mismatched format raises no error here.
            return null;
        }
    }
}
