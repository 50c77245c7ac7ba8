/*
 * Bit flags for rollback options. Each value is a distinct power of two, so options combine with |
 * and are tested with HasFlag, e.g. ForceDismount | SetNewGuid is 9.
 */
namespace Replay.Agent.Contracts.Rollback
{
    using System;

    [Flags]
	public enum RollbackFlags
	{
		None = 0,
		ForceDismount = 1,
		DoNotReenable = 2,
		SetNewEpoch = 4,
		SetNewGuid = 8,
		FullRecovery = 16,
		DeltaRecovery = 32,
		Offline = 64,
		TestRestore = 128,
		RollForward = 256,
		UseWritten = 512,
		ForceUserMode = 1024,
		ForceKernelMode = 2048,
		NoFilterDrivers = 4096,
		RestoreAllBlocks = 8192,
		DoNotCheckFileSystem = 16384,
		RestoreFromCloud = 32768,
		ReassignDriverVolumeId = 65536,
		NoLogging = 131072,
		GenerateNewTevoId = 262144,
		SkipTimestampUpdate = 524288,
		ModifySource = 1048576,
	}
}
