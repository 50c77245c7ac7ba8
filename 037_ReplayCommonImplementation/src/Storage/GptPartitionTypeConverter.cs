/*
 * Maps a GPT partition type GUID onto the closest MBR partition type code. It checks the known
 * GUIDs one at a time and returns on the first match. A GUID with no match comes back as
 * PartitionEntryUnused, and so does the BIOS boot GUID unless the caller opts in through
 * useFakeValues.
 */
using System;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Implementation.Storage
{
    public static class GptPartitionTypeConverter
    {
        /// <summary>
        /// useFakeValues defaults to false, so ordinary calls never map the BIOS boot GUID; passing
        /// true makes that GUID come back as PartitionIfs, the same as basic data.
        /// </summary>
        public static PartitionType ToMbrPartitionType(Guid gptGuid, bool useFakeValues = false)
        {
            if (gptGuid == GptPartitionType.PartitionLinuxFileSystemData)            
                return PartitionType.PartitionLinux;            

            if (gptGuid == GptPartitionType.PartitionLinuxSwap)            
                return PartitionType.PartitionLinuxSwap;    
            
            if (gptGuid == GptPartitionType.PartitionLinuxLvm)            
                return PartitionType.PartitionLinuxLvm;            

            if (gptGuid == GptPartitionType.PartitionLinuxRaid)            
                return PartitionType.PartitionLinuxRaid;
                        
            if (gptGuid == GptPartitionType.PartitionLinuxLuks)            
                return PartitionType.PartitionLinuxLuks;            

            // The EFI system partition GUID becomes PartitionEfiFat, the same code that
            // UefiVolumeMetadata reports for its partition type.
            if (gptGuid == GptPartitionType.PartitionSystem)            
                return PartitionType.PartitionEfiFat;
            
            if (gptGuid == GptPartitionType.PartitionRecovery)            
                return PartitionType.PartitionRecovery;            

            // Use NTFS for GPT BASIC_DATA partitions due to lack of better match/mapping.
            if (gptGuid == GptPartitionType.PartitionBasicData)            
                return PartitionType.PartitionIfs;
            
            if (gptGuid == GptPartitionType.PartitionMsftReserved)            
                return PartitionType.PartitionMsr;            

            if (gptGuid == GptPartitionType.PartitionLdmData)            
                return PartitionType.PartitionLdm;

            // some modified raw bootltr partition for legacy machines, used for tests only
            if (gptGuid == GptPartitionType.PartitionBiosBoot && useFakeValues)
                return PartitionType.PartitionIfs;            

            // Reached for every GUID not listed above, for example the BIOS boot GUID when
            // useFakeValues is false.
            return PartitionType.PartitionEntryUnused;
        }
    }
}
