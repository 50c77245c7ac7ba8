/*
 * Tags a class with database group names and a corruption flag; both constructors leave the
 * secondary group empty and set DropAllDataInCaseCorruption to true, differing only in the primary
 * group, which defaults to "GeneralDatabaseClients".
 */
using System;

namespace DatabaseClient.Contracts.Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DatabaseSerializableAttribute : Attribute
	{
		public DatabaseSerializableAttribute()
		{
			DatabaseGroup = "GeneralDatabaseClients";
			SecondaryDatabaseGroup = string.Empty;
			DropAllDataInCaseCorruption = true;
		}

		public DatabaseSerializableAttribute(string databaseGroup)
		{
			DatabaseGroup = databaseGroup;
			SecondaryDatabaseGroup = string.Empty;
			DropAllDataInCaseCorruption = true;
		}

		public string DatabaseGroup
		{
			get;
			set;
		}

		public string SecondaryDatabaseGroup
		{
			get;
			set;
		}

		/// <summary>
		/// Neither constructor assigns this array, so it stays null unless given as a named
		/// argument.
		/// </summary>
		public string[] DatabaseGroups
		{
			get;
			set;
		}

		public bool DropAllDataInCaseCorruption
		{
			get;
			set;
		}
	}
}
