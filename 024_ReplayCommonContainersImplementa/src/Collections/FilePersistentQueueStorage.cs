using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Utilities;

namespace Replay.Common.Containers.Implementation.Collections {
  /// <summary>
  /// The header sits at offset 0 and items sit at caller-given byte offsets. Each call sets
  /// Position and does its I/O under one lock, so concurrent calls never interleave.
  /// </summary>
  public class FilePersistentQueueStorage : IPersistentQueueStorage {
    private const int DefaultBufferSize = 65536;
    /// <summary>
    /// Converters are shared by all instances. Register them before a queue opens its storage, or
    /// Convert finds none.
    /// </summary>
    private static readonly List<IPersistQueueConverter> _converters = new List<IPersistQueueConverter>();
    private readonly string _fileName;
    private readonly object _lockObj = new object();
    private FileStream _stream;

    /// <summary>
    ///     Default constructor for the FilePersistentQueueStorage class.
    /// </summary>
    /// <param name="fileName">Name of file</param>
    public FilePersistentQueueStorage(string fileName) {
      _fileName = fileName;
    }

    /// <summary>
    ///     Constructor over an already opened stream
    /// </summary>
    /// <param name="stream">Stream in storage</param>
    public FilePersistentQueueStorage(FileStream stream) {
      Stream = stream;
    }

    ~FilePersistentQueueStorage() {
      Dispose(false);
    }

    #region IPersistentQueueStorage Members

    public int Size {
      // The length is cast to int, so offsets assume the file stays within int range.
      get { return (int) Stream.Length; }
    }

    private FileStream Stream {
      get {
        if (_stream == null && _fileName != null) {
          // The file is opened on first use and reopened after Dispose when a file name was given.
          // FileShare.Read lets others read it meanwhile.
          _stream = new FileStream(_fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read, DefaultBufferSize, FileOptions.Asynchronous);
        }

        return _stream;
      }
      set { _stream = value; }
    }

    public static void RegisterConverter(IPersistQueueConverter converter) {
      _converters.Add(converter);
    }

    public void Convert(System.Version fromVersion) {
      // Only the first converter whose source version matches runs. With no match, the storage is
      // left as is.
      var conv = _converters.FirstOrDefault(x => x.SourceVersion == fromVersion);
      conv?.Convert(this);
    }

    /// <summary>
    ///     Reads queue header
    /// </summary>
    public THeader ReadHeader<THeader>() {
      var structMarshaler = new StructMarshaler<THeader>();
      var buf = new byte[structMarshaler.Size];
      lock (_lockObj) {
        Stream.Position = 0;
        // If the file is shorter than the struct, the rest of the buffer stays zero. An empty file
        // therefore yields signature 0 and is treated as version 1.0.
        Stream.Read(buf, 0, structMarshaler.Size);
      }
      return structMarshaler.ToStruct(buf, 0);
    }

    /// <summary>
    ///     Writes queue header
    /// </summary>
    public void WriteHeader<THeader>(THeader header) {
      var structMarshal = new StructMarshaler<THeader>();
      var bytes = structMarshal.ToByteArray(header);
      lock (_lockObj) {
        Stream.Position = 0;
        Stream.Write(bytes, 0, bytes.Length);
      }
    }

    /// <summary>
    ///     Writes queue item
    /// </summary>
    /// <param name="item"> Item </param>
    /// <param name="position"> Stream position </param>
    public void WriteItem<TItem>(TItem item, int position) {
      var structMarshal = new StructMarshaler<TItem>();
      var bytes = structMarshal.ToByteArray(item);
      lock (_lockObj) {
        Stream.Position = position;
        Stream.Write(bytes, 0, bytes.Length);
      }
    }

    /// <summary>
    ///     Reads queue item
    /// </summary>
    /// <param name="position"> Stream position</param>
    /// <returns>Read value</returns>
    public TItem ReadItem<TItem>(int position) {
      var structMarshal = new StructMarshaler<TItem>();
      var buf = new byte[structMarshal.Size];
      lock (_lockObj) {
        Stream.Position = position;
        Stream.Read(buf, 0, structMarshal.Size);
      }

      return structMarshal.ToStruct(buf, 0);
    }

    /// <summary>
    ///     Flushes all unwritten data
    /// </summary>
    public void Flush() {
      // Passing true also flushes operating system buffers to disk, so a committed header reaches
      // the device.
      lock (_lockObj) {
        Stream.Flush(true);
      }
    }

    /// <summary>
    ///     Prunes temporary resource and disposes it
    /// </summary>
    public void Prune() {
      // The stream is closed first because the file cannot be deleted while this instance holds it
      // open.
      Dispose();
      // Delete file after all streams are closed.
      if ((_fileName != null) && File.Exists(_fileName))
        File.Delete(_fileName);
    }
    
    #endregion

    #region IDisposable Members

    /// <summary>
    ///     Closes the stream
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing) {
      if (disposing && _stream != null) {
        try {
          // Errors from closing are ignored so disposal always completes and the field is cleared.
          _stream.Dispose();
        } catch {
        }
        _stream = null;
      }
    }

    #endregion
  }
}
