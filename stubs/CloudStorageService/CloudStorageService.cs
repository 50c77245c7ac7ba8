// Stand-in for the cloud storage service (a host this machine lacks): answers over HTTPS on 127.0.0.1 the calls of the storage service's client (StorageServiceCommunicationClientMono) that a cloud backup of a volume and a read back make, keeping in a folder the files it is sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web.Script.Serialization;
using Cloud.DRaaS.Common.Contracts.Nas;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Cloud.DRaaS.Common.Contracts.Storage;
using Cloud.DRaaS.Common.StorageService.Common;
using Cloud.DRaaS.Common.StorageService.Common.Nas;
using Replay.Common.Containers.Implementation.Memory;

namespace Cloud.DRaaS.StorageService
{
    /// <summary>
    /// Keeps each file as the records it is sent, each with its metadata and its bytes as the client
    /// made them (compressed, and encrypted when the client has a key), and gives them back so. A
    /// record whose dedupe key the file already holds is not asked for again. A file being created
    /// is written to the folder when it is closed with its changes committed, and dropped when closed
    /// without; a file is opened for reading from the folder.
    /// </summary>
    public sealed class CloudStorageService : IDisposable
    {
        /// <summary>
        /// The path of the service's address: https://127.0.0.1:PORT/storage.
        /// </summary>
        public const string BasePath = "/storage/";

        private readonly System.Net.HttpListener _listener = new System.Net.HttpListener();
        private readonly JavaScriptSerializer _json = new JavaScriptSerializer();
        private readonly MemoryAllocator _memoryAllocator = new MemoryAllocator();
        private readonly RequestResponseStreamComposer _composer;
        private readonly Dictionary<Guid, StoredFile> _handles = new Dictionary<Guid, StoredFile>();
        private readonly string _folder;

        public CloudStorageService(string folder)
        {
            _folder = folder;
            _composer = new RequestResponseStreamComposer(new DataStreamDeduplicator(_memoryAllocator), _memoryAllocator);
        }

        public int Port { get; private set; }

        /// <summary>
        /// The service's certificate (PEM), made in the folder at the first start, which its
        /// clients must trust: "cert-sync --user" adds it to a user's Mono trust stores.
        /// </summary>
        public string CertificatePath
        {
            get { return Path.Combine(_folder, "service.pem"); }
        }

        /// <summary>
        /// Serves the folder on the port (a free one for 0) until SIGINT or SIGTERM.
        /// </summary>
        public static void Run(string folder, int port)
        {
            using (var service = new CloudStorageService(folder))
            {
                service.Start(port);
                Console.WriteLine("The cloud storage service keeps its files in {0} and serves https://127.0.0.1:{1}{2}; its clients trust its certificate with: cert-sync --user {3}. Ctrl+C stops it.",
                    folder, service.Port, BasePath.TrimEnd('/'), service.CertificatePath);
                Mono.Unix.UnixSignal.WaitAny(new[] { new Mono.Unix.UnixSignal(Mono.Unix.Native.Signum.SIGINT), new Mono.Unix.UnixSignal(Mono.Unix.Native.Signum.SIGTERM) });
            }
        }

        /// <summary>
        /// Listens on the port (a free one for 0) of 127.0.0.1 and returns the port.
        /// </summary>
        public int Start(int port = 0)
        {
            if (port == 0)
            {
                var freePort = new TcpListener(IPAddress.Loopback, 0);
                freePort.Start();
                port = ((IPEndPoint)freePort.LocalEndpoint).Port;
                freePort.Stop();
            }

            Port = port;
            var prefix = string.Format("https://127.0.0.1:{0}{1}", Port, BasePath);
            var certificatePath = Path.Combine(_folder, "service.cer");
            var privateKeyPath = Path.Combine(_folder, "service.pvk");
            if (!File.Exists(certificatePath))
            {
                Directory.CreateDirectory(_folder);
                MonoListener.CertificateMaker.GenerateCertificate(new[] { "-r", "-n", "CN=127.0.0.1", "-sv", privateKeyPath, certificatePath });
                File.WriteAllText(CertificatePath, "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(File.ReadAllBytes(certificatePath), Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n");
            }

            MonoListener.CertificateMaker.InstallListenerCertificate(prefix, certificatePath, privateKeyPath);
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
            return Port;
        }

        public void Dispose()
        {
            _listener.Close();
            MonoListener.CertificateMaker.RemoveListenerCertificate(Port);
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    // The listener was closed, or one request failed to be accepted.
                    if (!_listener.IsListening)
                    {
                        return;
                    }

                    continue;
                }

                using (var response = context.Response)
                {
                    try
                    {
                        var body = Answer(context.Request.Url.AbsolutePath.Substring(BasePath.Length - 1).Trim('/'), context.Request.InputStream);
                        var stream = body as Stream ?? new MemoryStream(body == null ? new byte[0] : System.Text.Encoding.UTF8.GetBytes(_json.Serialize(body)));
                        response.ContentType = body is Stream ? "application/octet-stream" : "application/json";
                        // Each call on a connection of its own: Mono's listener ends a kept connection
                        // after 100 requests, and the client's next request body on it then fails.
                        response.KeepAlive = false;
                        response.ContentLength64 = stream.Length;
                        stream.CopyTo(response.OutputStream);
                    }
                    catch (Exception exception)
                    {
                        response.StatusCode = (int)HttpStatusCode.InternalServerError;
                        var text = System.Text.Encoding.UTF8.GetBytes(exception.Message);
                        response.ContentLength64 = text.Length;
                        response.OutputStream.Write(text, 0, text.Length);
                    }
                }
            }
        }

        /// <summary>
        /// The answer to a call: an object sent as JSON, a stream sent as it is, or null for none.
        /// </summary>
        private object Answer(string method, Stream body)
        {
            switch (method)
            {
                case "":
                case "ping":
                    return null;
                case "createFile":
                {
                    var request = Read<CreateFileRequest>(body);
                    var file = new StoredFile { Name = request.FileName, BlockSize = request.BlockSize, Capacity = request.Capacity };
                    _handles[request.FileHandleId] = file;
                    return new FileHandleId { Id = request.FileHandleId, Name = file.Name, BlockSize = file.BlockSize };
                }
                case "processBlocksDedupeKeys":
                    return AskForMissingBlocks(_composer.ParseDedupeKeysStream(body));
                case "writeMissingBlocks":
                    WriteBlocks(_composer.ParseBlocksDataStream(body));
                    return null;
                case "startClosingFile":
                {
                    var request = Read<CloseWritableFileRequest>(body);
                    if (request.CommitChanges)
                    {
                        Save(_handles[request.FileHandleId.Id]);
                    }

                    _handles.Remove(request.FileHandleId.Id);
                    return null;
                }
                case "getCloseFileStatus":
                case "getDeleteFileStatus":
                    // A file is closed, or dropped, as soon as it is asked to be.
                    return !_handles.ContainsKey(Read<GetFileStatusRequest>(body).FileHandleId.Id);
                case "openFile":
                {
                    var request = Read<OpenFileRequest>(body);
                    var file = Load(request.FileName);
                    _handles[request.FileHandleId] = file;
                    return new FileHandleId { Id = request.FileHandleId, Name = file.Name, BlockSize = file.BlockSize };
                }
                case "readFile":
                    return ReadBlocks(Read<ReadFileRequest>(body));
                case "closeReadOnlyFile":
                    _handles.Remove(Read<CloseReadOnlyFileRequest>(body).FileHandleId.Id);
                    return null;
                default:
                    throw new NotSupportedException("The service has no call " + method + ".");
            }
        }

        private T Read<T>(Stream body)
        {
            using (var reader = new StreamReader(body))
            {
                return _json.Deserialize<T>(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Takes the blocks whose dedupe key the file holds, and answers the others' numbers.
        /// </summary>
        private Stream AskForMissingBlocks(DedupeKeysInfo keys)
        {
            using (keys.Blocks)
            {
                var file = _handles[keys.FileHandleId.Id];
                var missing = new List<MissingBlockDescriptor>();
                foreach (var block in keys.Blocks)
                {
                    Record record;
                    if (file.ByKey.TryGetValue(block.DedupeKey, out record))
                    {
                        file.Records[block.Number.AbsoluteOffset / file.BlockSize] = record;
                    }
                    else
                    {
                        file.Awaited[block.Number.AbsoluteOffset] = block.DedupeKey;
                        missing.Add(new MissingBlockDescriptor { BlockNumber = block.Number });
                    }
                }

                using (var numbers = _memoryAllocator.AllocateTypedBuffer(missing.ToArray()))
                {
                    return CopyOf(_composer.ComposeMissingBlockNumbersStream(numbers, keys.OperationId));
                }
            }
        }

        private void WriteBlocks(WriteBlocksDataInfo blocks)
        {
            using (blocks.RecordsMetadataNormal)
            using (blocks.DedupeBlocksMetadata)
            using (blocks.Data)
            using (var data = new DataStreamDeduplicator(_memoryAllocator).RebuildDataStream(new DedupeDataStreamMetadata(blocks.DedupeBlocksMetadata, blocks.DeduplicatedDataSize, false), blocks.Data))
            {
                var file = _handles[blocks.FileHandleId.Id];
                var bytes = data.ToArray();
                var offset = 0;
                foreach (var descriptor in blocks.RecordsMetadataNormal)
                {
                    var record = new Record { Metadata = descriptor.RecordMetadata, Data = new byte[descriptor.RecordMetadata.CompressedSize] };
                    Buffer.BlockCopy(bytes, offset, record.Data, 0, record.Data.Length);
                    offset += record.Data.Length;
                    file.Records[descriptor.BlockNumber.AbsoluteOffset / file.BlockSize] = record;
                    file.ByKey[file.Awaited[descriptor.BlockNumber.AbsoluteOffset]] = record;
                }
            }
        }

        /// <summary>
        /// The records of the range, as they were sent; a record never written is an empty one.
        /// </summary>
        private Stream ReadBlocks(ReadFileRequest request)
        {
            var file = _handles[request.FileHandleId.Id];
            var first = request.Offset / file.BlockSize;
            var records = Enumerable.Range(0, (int)(request.Length / file.BlockSize))
                .Select(i => { Record record; return file.Records.TryGetValue(first + (ulong)i, out record) ? record : new Record { Data = new byte[0] }; }).ToArray();
            using (var metadata = _memoryAllocator.AllocateTypedBuffer(records.Select(r => r.Metadata).ToArray()))
            using (var data = _memoryAllocator.AllocateTypedBuffer(records.SelectMany(r => r.Data).DefaultIfEmpty().ToArray()))
            {
                return CopyOf(_composer.ComposeReadBlocksDataStream(metadata, data));
            }
        }

        /// <summary>
        /// A composed stream refers to buffers that its caller frees.
        /// </summary>
        private static Stream CopyOf(Stream composed)
        {
            using (composed)
            {
                var copy = new MemoryStream();
                composed.CopyTo(copy);
                copy.Position = 0;
                return copy;
            }
        }

        /// <summary>
        /// A file in the folder: its block size and capacity, then each record's number, metadata
        /// and bytes.
        /// </summary>
        private void Save(StoredFile file)
        {
            var path = Path.Combine(_folder, file.Name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(file.BlockSize);
                writer.Write(file.Capacity);
                foreach (var pair in file.Records.OrderBy(p => p.Key))
                {
                    writer.Write(pair.Key);
                    writer.Write(pair.Value.Metadata.CompressedSize);
                    writer.Write(pair.Value.Metadata.OriginalSize);
                    writer.Write(pair.Value.Metadata.Checksum);
                    writer.Write(pair.Value.Data);
                }
            }
        }

        private StoredFile Load(string name)
        {
            using (var reader = new BinaryReader(File.OpenRead(Path.Combine(_folder, name))))
            {
                var file = new StoredFile { Name = name, BlockSize = reader.ReadUInt32(), Capacity = reader.ReadUInt64() };
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    var number = reader.ReadUInt64();
                    var metadata = new NasRecordMetadata { CompressedSize = reader.ReadUInt32(), OriginalSize = reader.ReadUInt32(), Checksum = reader.ReadUInt32() };
                    file.Records[number] = new Record { Metadata = metadata, Data = reader.ReadBytes((int)metadata.CompressedSize) };
                }

                return file;
            }
        }

        private sealed class StoredFile
        {
            public string Name;
            public uint BlockSize;
            public ulong Capacity;

            /// <summary>
            /// The records by their number (offset / block size).
            /// </summary>
            public readonly Dictionary<ulong, Record> Records = new Dictionary<ulong, Record>();

            public readonly Dictionary<NasDedupeKey, Record> ByKey = new Dictionary<NasDedupeKey, Record>(new NasDedupeKeyEqualityComparer());

            /// <summary>
            /// The dedupe keys of the blocks asked for, by their offset.
            /// </summary>
            public readonly Dictionary<ulong, NasDedupeKey> Awaited = new Dictionary<ulong, NasDedupeKey>();
        }

        private sealed class Record
        {
            public NasRecordMetadata Metadata;
            public byte[] Data;
        }
    }
}
