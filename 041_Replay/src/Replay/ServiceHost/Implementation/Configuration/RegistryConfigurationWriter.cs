using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Win32;
using JetBrains.Annotations;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Configuration
{
	/// <summary>
	/// Configuration which stores all setting in the Windows registry
	/// </summary>
	public sealed class RegistryConfigurationWriter : IConfigurationWriter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RegistryConfigurationWriter"/> class.
		/// </summary>
		internal RegistryConfigurationWriter([NotNull] RegistryConfigurationService service)
		{
			_service = service;
		}

		#region Write
		/// <summary>
		/// Writes the setting.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="name">The name.(Name is case sensitive)</param>
		/// <param name="value">The value.</param>
		public void WriteSetting<T>(string name, T value)
		{
			StageAddOrUpdate(name, value);
		}
		#endregion

		#region Write All Settings
		/// <summary>
		/// Writes all settings.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="settings">The settings.</param>
		public void WriteAllSettings<T>(IDictionary<string, T> settings)
		{
			foreach (var pair in settings)
			{
				StageAddOrUpdate(pair.Key, pair.Value);
			}
		}
		#endregion

		#region RemoveValue
		/// <summary>
		/// Delete the setting.
		/// </summary>
		/// <param name="name">The setting to delete.(Name is case-insensitive)</param>
		public void DeleteSetting([NotNull] string name)
		{
			StageDelete(name);
		}
		#endregion

		#region CommitChanges
		/// <summary>
		/// Commits the modified values to the serialization mechanism.
		/// </summary>
		public void CommitChanges()
		{
			// A failed commit hands the same staged changes to the service's Rollback, which can
			// restore each entry from its OriginalValue. The staged set is kept, and the exception
			// is rethrown to the caller.
			try
			{
				_service.CommitChanges(_pendingChanges.Values);
				// Cleared only after the service accepted every change, so a later Dispose or
				// RevertChanges never discards work that has not been written.
				_pendingChanges.Clear();
			}
			catch
			{
				_service.Rollback(_pendingChanges.Values);
				throw;
			}
		}
		#endregion

		#region RevertChanges
		/// <summary>
		/// Stops the Save Operation. Does not modify the serialization medium.
		/// </summary>
		public void RevertChanges()
		{
			_pendingChanges.Clear();
		}
		#endregion

		#region Read
		/// <summary>
		/// Gets the setting.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="name">The name. (Name is case-insensitive</param>
		/// <returns></returns>
		public T ReadSetting<T>(string name)
		{
			T value;

			var foundValue = TryReadSetting(name, out value);

			if (!foundValue)
			{
				// A missing setting yields a new instance, not default(T), when T is a value type
				// or has a public parameterless constructor; otherwise, as for string, default(T).
				return typeof(T).IsValueType || typeof(T).GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance<T>() : default(T);
			}

			return value;
		}

		/// <summary>
		/// Tries to read the value from storage.
		/// </summary>
		/// <param name="name">The setting name. Case-insensitive</param>
		/// <returns>True if setting was read. False otherwise</returns>
		public bool TryReadSetting<T>(string name, out T value)
		{
			RegistryConfigurationChange stagedValue;

			// Staged changes take precedence over stored values, so a reader sees its own
			// uncommitted writes. A staged delete has NewValue null and is returned as not
			// found.
			if (_pendingChanges.TryGetValue(name, out stagedValue))
			{
				if (stagedValue.NewValue == null)
				{
					value = default(T);
					return false;
				}
				// The copy keeps callers from mutating the staged object, which would silently
				// change what gets committed.
				value = DeepCopyExtension.DeepCopyAs<T>(stagedValue.NewValue);
				return true;
			}

			return _service.TryReadSingleEntry(name, out value);
		}
		#endregion

		#region ReadALL
		/// <summary>
		/// Read all settings.
		/// </summary>
		/// <returns></returns>
		public IDictionary<string, T> ReadAllSettings<T>()
		{
			var settings = _service.ReadAllEntries<T>();
			// Staged deletes are removed from the result; the "is T" test below skips them,
			// because null is never T.
			foreach (var change in _pendingChanges.Where(change => change.Value.NewValue == null))
			{
				settings.Remove(change.Key);
			}
			var stagedOfDesiredType = _pendingChanges.Where(change => change.Value.NewValue is T);
			foreach (var change in stagedOfDesiredType)
			{
				// A staged value replaces the stored entry of the same name, or adds one that
				// storage does not have yet.
				settings[change.Key] = DeepCopyExtension.DeepCopyAs<T>(change.Value.NewValue);
			}

			return settings;
		}
		#endregion

		#region IDisposable
		/// <inheritdoc />
		public void Dispose()
		{
			// Dispose runs once. The write lock is released even when discarding the staged
			// changes throws.
			if (!_disposed)
			{
				try 
				{ 
					RevertChanges();
				}
				finally
				{
					_service.ReleaseWriteLock();
				}
				// The flag is set only after a successful release. If the release throws, a second
				// Dispose tries again.
				_disposed = true;
			}
		}
		#endregion

		/// <summary>
		/// Null is rejected here because a null NewValue is how StageDelete marks a removal.
		/// </summary>
		private void StageAddOrUpdate<T>(string name, T newValue)
		{
			if (newValue == null)
			{
				throw new ArgumentNullException(nameof(newValue));
			}
			// The value is deep-copied at staging time, so later edits by the caller do not leak
			// into the commit. OriginalValue is read from storage and is not the previous staged
			// value. Staging the same name twice keeps the stored value as the rollback target.
			var change = new RegistryConfigurationChange
			{
				EntryName = name,
				NewValue = newValue.DeepCopy(),
				OriginalValue = _service.ReadSingleEntry(name, typeof (T))
			};
			this._pendingChanges[name] = change;
		}

		private void StageDelete(string name)
		{
			// OriginalValue is read as an object, so a failed commit can restore an entry stored
			// under its own key with its type name. A bare registry value reads back null.
			var change = new RegistryConfigurationChange
			{
				EntryName = name,
				NewValue = null,
				OriginalValue = _service.ReadSingleEntry(name, typeof (object))
			};
			// This overwrites any staged add for the same name, so the last operation on a name
			// wins.
			this._pendingChanges[name] = change;
		}

		private readonly RegistryConfigurationService _service;


		private bool _disposed;

		private readonly ConcurrentDictionary<string, RegistryConfigurationChange> _pendingChanges =
			new ConcurrentDictionary<string, RegistryConfigurationChange>();

	}

	internal class RegistryConfigurationChange
	{
		public string EntryName { get; set; }
		public object OriginalValue { get; set; }
		public object NewValue { get; set; }
	}
}
