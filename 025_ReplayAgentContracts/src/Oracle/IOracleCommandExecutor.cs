/*
 * Truncates archive logs over a caller-supplied managed OracleConnection, bounded by log sequence
 * number, cut-off date or number of files.
 */
namespace Replay.Agent.Contracts.Oracle
{
	using global::Oracle.ManagedDataAccess.Client;
	using System;

	public interface IOracleCommandExecutor
	{
		void TruncateLogs(OracleConnection oracleConnection, long sequenceNumber);

		void TruncateLogs(OracleConnection oracleConnection, DateTime cutDate);

		void TruncateLogs(OracleConnection oracleConnection, int filesCount);
	}
}
