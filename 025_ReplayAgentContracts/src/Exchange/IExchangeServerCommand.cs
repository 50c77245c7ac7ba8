namespace Replay.Agent.Contracts.Exchange
{
	using System;
	using System.IO;
	using Replay.Common.Contracts.FileTransferring;

	/// <summary>
	/// This interface abstracts the Exchange Server management
	/// </summary>
	public interface IExchangeServerCommand
	{
		/// <summary>
		/// the status of the command
		/// </summary>
		ExchangeServerCommandStatus Status { get; }

		/// <summary>
		/// Executes the command
		/// </summary>
		void Execute();

		/// <summary>
		/// Cancels the running command
		/// </summary>
		void Cancel();
	}

	/// <summary>
	/// Management of the underlying commands
	/// </summary>
	public interface IExchangeServerCommandExecutor
	{
		/// <summary>
		/// Executes the request in a separate thread.
		/// Throws an exception if there is a command being executed at the moment.
		/// </summary>
		/// <param name="request">the encapsulated command</param>
		void ExecuteCommandRequest(ExchangeServerCommandRequest request);

		/// <summary>
		/// Cancels the current command
		/// </summary>
		void CancelCommand();

		/// <summary>
		/// gets the status of the current command
		/// </summary>
		ExchangeServerCommandStatus GetCommandStatus();
	}

	/// <summary>
	/// the factory that creates the command based on the request
	/// </summary>
	public interface IExchangeServerCommandFactory
	{
		/// <summary>
		/// Creates a command based on the request
		/// </summary>
		/// <param name="request">encapsulates the required parameters</param>
		/// <returns>the appropriate command</returns>
		IExchangeServerCommand CreateCommand(ExchangeServerCommandRequest request);
	}

	/// <summary>
	/// Typed counterpart of the Exchange DLL transfer operations in IExchangeManagement. Session
	/// ids arrive here as Guid and byte counts as uint, whereas the REST contract receives both as
	/// strings from the URI, so parsing happens before these methods are called.
	/// ContinueTransmitFile returns the data as a stream instead of writing into a response stream.
	/// A session is opened by StartNewFileTransmitSession, read through one or more
	/// ContinueTransmitFile calls, and closed by either EndTransmitFile or CancelTransmitFile.
	/// GetExchangeDllInfo stands apart from the session calls and takes only a file name.
	/// </summary>
	public interface IExchangeService
	{
		/// <summary>
		/// Starts new file transmit session
		/// </summary>
		/// <param name="fileTransmitRequest">file transmit request</param>
		/// <returns>file transmit response</returns>
		FileTransmitResponse StartNewFileTransmitSession(FileTransmitRequest fileTransmitRequest);

		/// <summary>
		/// Continues transmission of opened file.
		/// </summary>
		/// <param name="fileTransmitSessionId">Create session file identifier.</param>
		/// <param name="bytesToRead">Bytes to read.</param>
		/// <returns>Queue entry stream.</returns>
		Stream ContinueTransmitFile(Guid fileTransmitSessionId, uint bytesToRead);

		/// <summary>
		/// Ends the current file transmit session
		/// </summary>
		/// <param name="fileTransmitSessionId">Create session file identifier.</param>
		void EndTransmitFile(Guid fileTransmitSessionId);

		/// <summary>
		/// Cancels the current file transmit session.
		/// </summary>
		/// <param name="fileTransmitSessionId">Create session file identifier.</param>
		void CancelTransmitFile(Guid fileTransmitSessionId);
		
		/// <summary>
		/// Gets uploaded to the Core exchange dll information.
		/// </summary>
		/// <param name="fileName">Name of the exchange dll, for example: SNMPAPI.dll</param>
		/// <returns>Information about file.</returns>
		FileInformation GetExchangeDllInfo(string fileName);
	}
}
