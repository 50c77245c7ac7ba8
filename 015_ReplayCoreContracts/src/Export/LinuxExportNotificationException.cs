/*
 * An export exception that can carry a collection of warning strings and round-trip it through
 * runtime serialization. The warnings go into SerializationInfo under the key "Warnings" in
 * GetObjectData, and the protected constructor reads them back under the same key, so both names
 * must match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Export
{
    [Serializable]
    public class LinuxExportNotificationException : ReplayException
    {
        public LinuxExportNotificationException()
        {
        }

        /// <summary>
        /// Stores the caller's collection reference as is and leaves the base message at its
        /// default.
        /// </summary>
        public LinuxExportNotificationException(ICollection<string> warnings)
        {
            Warnings = warnings;
        }

        public LinuxExportNotificationException(string message) : base(message)
        {
        }

        public LinuxExportNotificationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected LinuxExportNotificationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // GetValue throws if the "Warnings" key is absent; the as-cast turns a stored value of
            // any other type into null.
            Warnings = info.GetValue("Warnings", typeof(ICollection<string>)) as ICollection<string>;
        }

        public ICollection<string> Warnings { get; set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base state is written first, then Warnings; a null Warnings is stored as null
            // and restored as null.
            base.GetObjectData(info, context);
            info.AddValue("Warnings", Warnings);
        }
    }
}
