/*
 * Records where one database file lives: the volume image and epoch, the instance and database
 * names, and the path inside the image. Once the image is mounted it also holds the local mount.
 * PathOnMount hands the image path to LocalMountInfo.GetPhysicalPath to get the file's local path.
 * Two collection contracts give these locations and InstanceInfo objects their serialized list
 * names.
 */
namespace Replay.Agent.Contracts.Sql
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [DataContract(Name = "databaseFileLocationInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DatabaseFileLocationInfo
    {
        [DataMember(Name = "volumeImageId")]
        public string VolumeImageId { get; set; }

        [DataMember(Name = "epoch")]
        public uint Epoch { get; set; }

        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        [DataMember(Name = "databaseName")]
        public string DatabaseName { get; set; }

        [DataMember(Name = "databaseFilePathOnVolumeImage")]
        public string PathOnVolumeImage { get; set; }

        [DataMember(Name = "mountInfo")]
        public LocalMountInfo MountInfo { get; set; }

        /// <summary>
        /// This is not a data member, so it is recomputed on every read and never serialized. It
        /// returns null until MountInfo is set.
        /// </summary>
        public string PathOnMount
        {
            get
            {
                if (MountInfo == null)
                {
                    return null;
                }

                return this.MountInfo.GetPhysicalPath(this.PathOnVolumeImage);
            }
        }
    }

    [CollectionDataContract(Name = "databaseFileLocationCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DatabaseFileLocationInfoCollection : Collection<DatabaseFileLocationInfo>
    { }

    [CollectionDataContract(Name = "instanceInfoCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class InstanceInfoCollection : Collection<InstanceInfo>
    { }
}
