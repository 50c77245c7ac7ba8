/*
 * Check results for a recovery point's components as flag bits, serialized as a data contract
 * named recoveryPointComponentStates. Bits run from 1 to 32768, mostly as passed/failed pairs per
 * check, and a value can carry several: PassedChecks | PassedSqlAttachabilityCheck is 65.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
	using System;
	using System.Runtime.Serialization;

	[DataContract(Namespace = "http://contracts.example/management/api/2010/05", Name = "recoveryPointComponentStates")]
	[Flags]
	public enum RecoveryPointComponentStates
    {
        [EnumMember]
        None = 0 /* White */,

        [EnumMember]
        PassedChecks = 1 /* Green */,

        [EnumMember]
        FailedChecks = 2 /* Red */,

        [EnumMember]
        PassedExchangeMountabilityCheck = 4,

        [EnumMember]
        FailedExchangeMountabilityCheck = 8,

        [EnumMember]
        PassedExchangeChecksumCheck = 16,

        [EnumMember]
        FailedExchangeChecksumCheck = 32,

        [EnumMember]
        PassedSqlAttachabilityCheck = 64,

        [EnumMember]
        FailedSqlAttachabilityCheck = 128,

        [EnumMember]
        PassedNtfsCheckDisk = 256,

        [EnumMember]
        FailedNtfsCheckDisk = 512,

        /// <summary>
        /// In serialized form this member is named RequiredExchangeChecks, not RequiredChecks.
        /// Changing the Value string changes what is written and read.
        /// </summary>
        [EnumMember(Value = "RequiredExchangeChecks")]
        RequiredChecks = 1024 /* Yellow */,

        [EnumMember]
        PassedMountCheckDisk = 2048,

        [EnumMember]
        FailedMountCheckDisk = 4096,

        [EnumMember]
        Inconsistent = 8192,

        [EnumMember]
        PassedOracleIntegrityCheck = 16384,

        [EnumMember]
        FailedOracleIntegrityCheck = 32768,

        /// <summary>
        /// White, Green, Red and Yellow lack EnumMember, so they are not part of the data contract;
        /// they only give other names to 0, 1, 2 and 1024.
        /// </summary>
        White = None,
        Green = PassedChecks,
        Red = FailedChecks,
        Yellow = RequiredChecks
    }
}
