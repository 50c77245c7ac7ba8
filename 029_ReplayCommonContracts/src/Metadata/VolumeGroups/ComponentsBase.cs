/*
 * Base for the component containers that supplies a deep copy made by serializing an object with
 * DataContractSerializer into memory and reading it back.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.VolumeGroups
{
    public abstract class ComponentsBase
    {
        protected static T CloneDataContract<T> (T source)
            where T : new()
        {
            var dcs = new DataContractSerializer (typeof (T));

            using (var stream = new MemoryStream())
            {
                dcs.WriteObject (stream, source);
                // Rewinds after writing; without it ReadObject would start at the end of the
                // stream and fail.
                stream.Seek (0, SeekOrigin.Begin);

                return (T) dcs.ReadObject (stream);
            }
        }
    }
}
