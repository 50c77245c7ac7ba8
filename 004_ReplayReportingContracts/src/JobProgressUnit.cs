/*
 * Names the unit a job's progress is counted in, as a value type holding one string. It has a
 * fixed set of known units and also accepts any other name. Parse maps text to the shared known
 * instances through UnitsNamesMap and builds a new unit for unknown text. Equality, ==, != and the
 * hash code depend only on Name, so a parsed unit and a predefined unit with the same name compare
 * equal.
 */
namespace Replay.Reporting.Contracts
{
   using System;
   using System.Collections.Generic;
   using System.Runtime.Serialization;

   [DataContract(Name = "jobProgressUnit", Namespace = ManagementNamespace.Namespace)]
   public struct JobProgressUnit
   {
      public static readonly JobProgressUnit Bytes =
         new JobProgressUnit("bytes");

      public static readonly JobProgressUnit Percent =
         new JobProgressUnit("percent");

      public static readonly JobProgressUnit Agents =
         new JobProgressUnit("machines");

      public static readonly JobProgressUnit Snapshots =
         new JobProgressUnit("snapshots");

      public static readonly JobProgressUnit DataBlocks =
         new JobProgressUnit("blocks");

      public static readonly JobProgressUnit None =
         new JobProgressUnit("none");

      /// <summary>
      /// Declared after the unit fields because static initializers run in text order. If it were
      /// declared earlier, every Name would still be null and adding a null key would throw.
      /// </summary>
      private static readonly Dictionary<string, JobProgressUnit> UnitsNamesMap =
         new Dictionary<string, JobProgressUnit>
         {
            {Bytes.Name, Bytes},
            {Percent.Name, Percent},
            {Agents.Name, Agents},
            {Snapshots.Name, Snapshots},
            {None.Name, None},
            {DataBlocks.Name, DataBlocks}
         };

      private JobProgressUnit(string units) : this()
      {
         Name = units;
      }

      [DataMember(Name = "name")]
      public string Name { get; set; }

      public override bool Equals(object obj)
      {
         return obj is JobProgressUnit && Equals((JobProgressUnit) obj);
      }

      public override int GetHashCode()
      {
         // A default-constructed unit has a null Name. It hashes like None but is not equal to
         // None.
         if (Name == null)
            return None.GetHashCode();

         return Name.GetHashCode();
      }

      public static JobProgressUnit Parse(string name)
      {
         if (string.IsNullOrEmpty(name))
            return None;

         // The lookup is case-sensitive, so "Bytes" produces a new unit that is not equal to
         // Bytes, whose name is "bytes".
         return !UnitsNamesMap.ContainsKey(name)
                   ? new JobProgressUnit(name)
                   : UnitsNamesMap[name];
      }

      #region Operators

      public static bool operator ==(JobProgressUnit leftUnit, JobProgressUnit rightUnit)
      {
         return leftUnit.Equals(rightUnit);
      }

      public static bool operator !=(JobProgressUnit leftUnit, JobProgressUnit rightUnit)
      {
         return !(leftUnit == rightUnit);
      }

      #endregion

      private bool Equals(JobProgressUnit other)
      {
         // Resolves to the static object.Equals, so two units with null names count as equal.
         return Equals(other.Name, Name);
      }
   }
}
