namespace Replay.Common.Implementation.Utilities
{
    using System.IO;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.Xml;

    using Replay.Common.Contracts.Cloud;

    /// <summary>
    ///     The DataContractSerialization entity.
    /// </summary>
    public static class DataContractSerialization
    {
        /// <summary>
        ///     The serialize.
        /// </summary>
        /// <param name="item">
        ///     The item.
        /// </param>
        /// <param name="path">
        ///     The path.
        /// </param>
        /// <typeparam name="T">Generic type</typeparam>
        public static void ContractObjectToDisk<T>(T item, string path)
        {
            // FileMode.Create truncates an existing file, so a failure during WriteObject leaves a
            // partial or empty file at path.
            using (var file = File.Open(path, FileMode.Create, FileAccess.ReadWrite))
            {
                // The serializer is built from the declared T. If item is a derived type, it must
                // be a known type of T, or WriteObject throws.
                var serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(file, item);
            }
        }

        /// <summary>
        ///     The serialize into cloud.
        /// </summary>
        /// <param name="item">
        ///     The item.
        /// </param>
        /// <param name="path">
        ///     The path.
        /// </param>
        /// <param name="cloudProvider">
        ///     The cloud provider.
        /// </param>
        /// <param name="containerName">
        ///     The container name.
        /// </param>
        /// <param name="cancellationToken">
        ///      The cancellation token.
        /// </param>
        /// <typeparam name="T">Generic type</typeparam>
        public static void ContractObjectToCloud<T>(T item, string path, ICloudProvider cloudProvider, string containerName, CancellationToken cancellationToken)
        {
            // Disposing the writer ends the upload, so the object is not complete in the container
            // until the using block exits.
            using (var file = cloudProvider.GetWriter(containerName, path, cancellationToken, null))
            {
                var serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(file, item);
            }
        }

        /// <summary>
        ///     The deserialize.
        /// </summary>
        /// <param name="path">
        ///     The path.
        /// </param>
        /// <typeparam name="T">Generic type</typeparam>
        /// <returns>
        ///     The out parameter.
        /// </returns>
        public static T ContractObjectFromDisk<T>(string path)
        {
            // XmlReader.Create treats path as a URI, so both local paths and file URIs are
            // accepted.
            using (var source = XmlReader.Create(path))
            {
                var serializer = new DataContractSerializer(typeof(T));

                // Verify object is correctly deserialized here.
                return (T)(serializer.ReadObject(source, true));
            }
        }

        /// <summary>
        ///     The deserialize from cloud.
        /// </summary>
        /// <param name="path">
        ///     The path.
        /// </param>
        /// <param name="cloudProvider">
        ///     The cloud provider.
        /// </param>
        /// <param name="containerName">
        ///     The container name.
        /// </param>
        /// <typeparam name="T">Generic type</typeparam>
        /// <returns>
        ///     The out parameter.
        /// </returns>
        public static T ContractObjectFromCloud<T>(string path, ICloudProvider cloudProvider, string containerName)
        {
            // The read is not cancellable, unlike the write in ContractObjectToCloud.
            using (var stream = cloudProvider.GetReader(containerName, path, CancellationToken.None))
            using (var source = XmlReader.Create(stream))
            {
                // The XmlReader is disposed before the stream, because using blocks unwind
                // innermost first.
                var serializer = new DataContractSerializer(typeof(T));

                // Verify object is correctly deserialized here.
                return (T)(serializer.ReadObject(source, true));
            }
        }
        
        /// <summary>
        /// Convert instance of type T to byte array
        /// </summary>
        /// <param name="obj">THe object to be converted</param>
        /// <typeparam name="T">Type of object to be converted</typeparam>
        /// <returns>
        /// The byte array representing value of type T
        /// </returns>
        public static byte[] ContractObjectToByteArray<T>(T obj)
        {
            // obj.GetType() is used so the runtime type is written without known types. The bytes
            // must be read back as that same type, and null obj throws NullReferenceException.
            var serializer = new DataContractSerializer(obj.GetType());

            byte[] ret;
            using (var dataStream = new MemoryStream())
            {
                serializer.WriteObject(dataStream, obj);
                // ToArray copies only the written length, not the whole internal buffer.
                ret = dataStream.ToArray();
            }

            return ret;
        }

        /// <summary>
        /// Converts byte array to object of type T
        /// </summary>
        /// <param name="value">The byte array to be converted from</param>
        /// <typeparam name="T">The type of object to be converted to</typeparam>
        /// <returns>
        /// The object of type T
        /// </returns>
        public static T ByteArrayToContractObject<T>(byte[] value)
        {
            using (var dataStream = new MemoryStream(value))
            {
                var serializer = new DataContractSerializer(typeof(T));

                // Unlike the file and cloud readers, the root element name is not checked against
                // T here.
                return (T)serializer.ReadObject(dataStream);
            }
        }

        /// <summary>
        /// Calculate the data size of object after serialization
        /// </summary>
        /// <param name="obj">The object to be serialized</param>
        /// <typeparam name="T">The type of object</typeparam>
        /// <returns>
        /// The data size of object in bytes representation
        /// </returns>
        public static long GetContractObjectDataSize<T>(T obj)
        {
            // Serializes exactly as ContractObjectToByteArray does, so the size equals that
            // array's Length.
            var serializer = new DataContractSerializer(obj.GetType());

            using (var dataStream = new MemoryStream())
            {
                serializer.WriteObject(dataStream, obj);
                return dataStream.Length;
            }
        }
    }
}
