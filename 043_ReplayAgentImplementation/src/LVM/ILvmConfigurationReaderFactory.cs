/*
 * Supplies ILvmConfigurationReader instances through one parameterless Create method.
 */
using System.ComponentModel.Composition;

namespace Replay.Agent.Implementation.LVM
{
	public interface ILvmConfigurationReaderFactory
	{
		ILvmConfigurationReader Create();
	}
}
