/*
 * Client-side contract for raw NAS records, bound to a session id and a record size. Writes of
 * normal or Ugly records return record ids; reads fill caller buffers from record ids and report
 * the raw data size; key matching, reference increments, validation and deletion all take buffers
 * of record ids; Flush and FlushSession return session stats.
 */
using System;
using Cloud.DRaaS.Common.Contracts.Nas;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Replay.Common.Containers.Contracts.Memory;
using Cloud.DRaaS.Common.Contracts.Nas.Statistic;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.StorageService.Common.Nas
{
  /// <summary>
  /// NAS client is responsible for managing raw Nas records in Cache.
  /// In the context of client-server architecture it is a client side part.
  /// </summary>
  public interface INasClient
  {
    Guid SessionId { get; }
    uint RecordSize { get; }

    ITypedBuffer<NasRecordId> WriteRawRecords(ITypedBuffer<byte> data, ITypedBuffer<DedupeBlockMetadata> dedupeBlocksMetadata, ITypedBuffer<NasRecordMetadata> recordMetadata, uint deduplicatedDataSize);
    ITypedBuffer<NasRecordId> WriteUglyRawRecords(ITypedBuffer<byte> data, ITypedBuffer<DedupeBlockMetadata> dedupeBlocksMetadata, ITypedBuffer<NasUglyRecordMetadata> recordMetadata, uint deduplicatedDataSize);
    
    void ReadRawRecords(ITypedBuffer<NasRecordId> recordIds, ITypedBuffer<byte> data, ITypedBuffer<NasRecordMetadata> recordMetadata, out uint rawDataSize);
    void ReadUglyRawRecords(ITypedBuffer<NasRecordId> recordIds, ITypedBuffer<byte> data, ITypedBuffer<NasUglyRecordMetadata> recordMetadata, out uint rawDataSize);
        
    void MatchKeysIncrementRefs(ITypedBuffer<NasDedupeKey> recordKeys, ITypedBuffer<NasRecordId> recordIds);
    void MatchKeysNoDedupe(ITypedBuffer<NasDedupeKey> recordKeys, ITypedBuffer<NasRecordId> recordIds);
    void IncrementRefs(ITypedBuffer<NasRecordId> recordIds);

    void ValidateRecords(ITypedBuffer<NasRecordId> recordIds, ITypedBuffer<ulong> recordStatuses);

    void DeleteRecords(ITypedBuffer<NasRecordId> recordIds);

    NasSessionStats Flush(bool removeSession);
    /// <summary>
    /// Unlike Flush, takes the session to flush as a Guid.
    /// </summary>
    NasSessionStats FlushSession(Guid sessionId);
    NasStatistics GetStatistics();

    void UpdateConfiguration();
    void MigrateDedupeCache(Cloud.DRaaS.Common.Contracts.Nas.RedisMigration.MigrateRedisWork work);
  }

  /// <summary>
  /// Describes a server connection by its Guid and a count of connections.
  /// </summary>
  public interface INasServerConnection
  {
    Guid Id { get; }
    uint Connections { get; }
  }
}
