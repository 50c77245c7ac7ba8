/*
 * Returns LvmMetadata, either through a fetching call or a cached-result call.
 */
using System.ComponentModel.Composition;
using Replay.Common.Contracts.Lvm;

namespace Replay.Agent.Implementation.LVM
{
	public interface ILvmMetadataService
	{
		LvmMetadata GetMetadata();
		LvmMetadata GetCachedMetadata();
	}
}
