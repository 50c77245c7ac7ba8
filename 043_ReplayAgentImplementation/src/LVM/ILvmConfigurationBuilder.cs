/*
 * Turns a raw configuration byte buffer into an LvmConfiguration.
 */
using System;
using System.ComponentModel.Composition;
using Replay.Common.Contracts.Lvm;

namespace Replay.Agent.Implementation.LVM
{
	public interface ILvmConfigurationBuilder
	{
		LvmConfiguration BuildConfiguration(Byte[] configurationBuffer);
	}
}
