/*
 * Cloud backup location for Amazon, adding a choice to keep data files in Glacier and the
 * parameters for retrieving Glacier segments on import.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Backup.Locations.Glacier;

namespace Replay.Core.Contracts.Backup.Locations
{
    [Serializable]
    [DataContract(Name = "amazonCloudBackupLocation", Namespace = GlobalConstants.Namespace)]
    public class AmazonCloudBackupLocation : CloudBackupLocation
    {
        public AmazonCloudBackupLocation()
        {
            GlacierSegmentImportParameters = new GlacierSegmentImportParameterCollection();
        }

        [DataMember(Name = "useGlacierForDataFiles")]
        public bool UseGlacierForDataFiles { get; set; }
        
        [DataMember(Name = "glacierSegmentImportParameters")]
        public GlacierSegmentImportParameterCollection GlacierSegmentImportParameters { get; set; }
        

        /// <summary>
        /// base.Equals already requires identical runtime types, so this cast always succeeds.
        /// Equality additionally needs the same Glacier flag, while GlacierSegmentImportParameters
        /// is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                AmazonCloudBackupLocation awsLocation = (AmazonCloudBackupLocation)obj;
                return UseGlacierForDataFiles == awsLocation.UseGlacierForDataFiles;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Multiplies the base hash by 397 and XORs in the flag, which covers the same fields
            // Equals compares.
            return base.GetHashCode() * 397 ^ UseGlacierForDataFiles.GetHashCode();
        }
    }
}
