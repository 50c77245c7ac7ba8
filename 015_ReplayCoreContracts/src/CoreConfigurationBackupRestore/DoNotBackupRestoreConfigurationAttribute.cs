using System;

namespace Replay.Core.Contracts.CoreConfigurationBackupRestore
{
	/// <summary>
	/// Instances of classes that are abstract or don't have paramereless contructors, don't have their configuration backed up or restored
	/// </summary>
	/// <remarks>Apply this attribute to a class that implement <see cref="ICoreConfiguration"/>, to ensure it isn't backed up or restored</remarks>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class DoNotBackupRestoreConfigurationAttribute : Attribute
	{
	}
}
