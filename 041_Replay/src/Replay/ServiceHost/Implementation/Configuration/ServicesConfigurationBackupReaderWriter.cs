/*
 * Saves and loads a data contract as a single XML file with a fixed name inside a backup
 * location's directory, using DataContractSerializer. The containers call WriteDataContract on
 * commit and ReadDataContract on open, both with the same file name constant, so a backup written
 * by one can be read by the other.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Configuration
{
    public class ServicesConfigurationBackupReaderWriter : IServicesConfigurationBackupReaderWriter
    {
        public string BackupFileName
        {
            get { return BackupXmlFileName; }
        }

        public void WriteDataContract<T>(T dataContract, ConfigurationBackupLocation configurationBackupLocation)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));

            // A missing directory is created, including any missing parents, before the existence
            // check.
            if (!Directory.Exists(configurationBackupLocation.Path))
            {
                Directory.CreateDirectory(configurationBackupLocation.Path);
            }

            var filePath = Path.Combine(configurationBackupLocation.Path, BackupXmlFileName);
            // With OverwriteIfExists false an existing file is rejected; otherwise File.Create
            // below truncates and replaces it.
            if (!configurationBackupLocation.OverwriteIfExists && File.Exists(filePath))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "File {0} is already exists", filePath));
            }

            using (var stream = File.Create(filePath))
            {
                serializer.WriteObject(stream, dataContract);
            }
        }

        public T ReadDataContract<T>(ConfigurationBackupLocation configurationBackupLocation)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));

            if (!Directory.Exists(configurationBackupLocation.Path))
            {
                throw new DirectoryNotFoundException(string.Format(CultureInfo.InvariantCulture, "There is no such directory: {0}", configurationBackupLocation.Path));
            }

            // A present directory without the file throws FileNotFoundException from
            // File.OpenRead.
            using (var stream = File.OpenRead(Path.Combine(configurationBackupLocation.Path, BackupXmlFileName)))
            {
                return (T)serializer.ReadObject(stream);
            }
        }

        public const string BackupXmlFileName = "RalriDor\u200BCore\u200BConfiguratio\u200BnBackup.xml";
    }
}
