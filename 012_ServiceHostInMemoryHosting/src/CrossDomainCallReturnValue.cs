/*
 * Carries a service method's return value back between domains. A value whose runtime type carries
 * a data contract is serialized into a managed buffer first. It is then copied into chunks taken
 * from the allocator, and the value's type is remembered. Any other non-null value is kept as it
 * is. Get<T> rebuilds the value with a serializer cached per type and releases the chunks.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using ServiceHost.InMemoryHosting.AsyncCachedExecution;
using Replay.Logging;

namespace ServiceHost.InMemoryHosting
{
    [Serializable]
    public class CrossDomainCallReturnValue
    {
        private const string LoggerName = "InMemoryHosting.CrossDomainCallReturnValue";
        private static readonly ILogger _performanceLogger = LoggerFactory.Instance.GetLogger(LoggerName);

        /// <summary>
        /// Kept so that Get builds the same serializer used for packing, whatever T the caller asks
        /// for.
        /// </summary>
        private readonly Type _packedType;
        private readonly object _unpackedReturnValue;
        private CrossDomainMemoryStreamCore _packedReturnValue;

        /// <summary>
        /// One serializer per runtime type, built on first use and shared across threads.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, DataContractSerializer> _serializers = new ConcurrentDictionary<Type, DataContractSerializer>();

        public CrossDomainCallReturnValue(object returnValue, IGlobalMemoryAllocator memoryAllocator)
        {
            // A null return value leaves both fields unset, so Get returns default(T).
            if (returnValue != null)
            {
                _packedType = returnValue.GetType();
                if (_packedType.GetCustomAttributes(false).Any(x => x is DataContractAttribute || x is CollectionDataContractAttribute))
                {
                    var sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
                    try
                    {
                        // Serializing into a managed buffer first gives the exact byte count, so
                        // the chunked stream can take all its chunks up front. For example, with
                        // 1000-byte chunks, 2500 bytes take 2500/1000+1 = 3 chunks.
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var writer = XmlDictionaryWriter.CreateBinaryWriter(memoryStream, null, null, false))
                            {
                                GetSerializer(_packedType)
                                    .WriteObject(writer, returnValue);
                            }

                            using (var stream = new CrossDomainMemoryStream(memoryAllocator, memoryStream.Length))
                            {
                                // The buffer is rewound so it is copied from its start. After
                                // CopyTo, the core records its position at the end of the data.
                                memoryStream.Seek(0, SeekOrigin.Begin);
                                memoryStream.CopyTo(stream);
                                _packedReturnValue = stream.GetCore();
                            }
                        }
                    }
                    catch
                    {
                        // Any chunks already taken are released and the exception is passed on.
                        if (_packedReturnValue != null)
                        {
                            _packedReturnValue.Dispose();
                            _packedReturnValue = null;
                        }
                        throw;
                    }
                    sw.Stop();
                    var elapsed = sw.Elapsed;
                    _performanceLogger.Debug("Packing of return value of type '{0}' took '{1}'", _packedType, elapsed);
                }
                else
                {
                    _unpackedReturnValue = returnValue;
                }
            }
        }

        /// <summary>
        /// A packed value can be read only once: the finally block releases the chunks, and a later
        /// call returns default(T). The cast throws if T does not match the stored type.
        /// </summary>
        public T Get<T>()
        {
            T returnValue = default(T);
            if (_packedReturnValue != null)
            {
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();
                try
                {
                    var serializer = GetSerializer(_packedType);

                    // The stream takes over the core's chunks, so disposing the stream releases
                    // them and the later Dispose of the core finds an empty list.
                    using (var stream = new CrossDomainMemoryStream(_packedReturnValue))
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                        using (var reader = XmlDictionaryReader.CreateBinaryReader(stream, XmlDictionaryReaderQuotas.Max))
                        {
                            returnValue = (T) serializer.ReadObject(reader);
                        }
                    }
                    sw.Stop();
                    var elapsed = sw.Elapsed;
                    _performanceLogger.Debug("Unpacking of return value of type '{0}' took '{1}'", returnValue.GetType(), elapsed);
                }
                finally
                {
                    _packedReturnValue.Dispose();
                    _packedReturnValue = null;
                }
            }
            else if (_unpackedReturnValue != null)
            {
                returnValue = (T)_unpackedReturnValue;
            }
            return returnValue;
        }

        /// <summary>
        /// Under contention GetOrAdd may run the factory more than once, but it keeps a single
        /// serializer for each type.
        /// </summary>
        private static DataContractSerializer GetSerializer(Type type)
        {
            return _serializers.GetOrAdd(type, key =>
            {
                // If the type is a generic MethodCallResult, instantiate a data contract serialiser
                // telling that it may also contain the T object. Otherwise, normal one.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(MethodCallResult<>))
                {
                    var genericArgument = type.GetGenericArguments().Single();
                    return new DataContractSerializer(type, new Type[] { genericArgument });
                }

                return new DataContractSerializer(type);
            });
        }
    }
}
