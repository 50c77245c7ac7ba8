/*
 * Named product versions, plus extension methods that compare a given Version with the version of
 * the assembly containing this class.
 */
using System;
using System.Reflection;

namespace Replay.Common.Contracts.Product
{
    public static class ReleaseVersion
    {
        public static Version Development { get { return new Version(1,0,0,0); } }
        /// <summary>
        /// Three-part versions leave Revision at -1, so Release613 sorts below an assembly version
        /// of 6.1.3.0. For it, IsCurrentVersion returns false and IsOlderVersion returns true.
        /// </summary>
        public static Version Release613 { get { return new Version(6,1,3); } }
        public static Version Release620 { get { return new Version(6,2,0); } }
        public static Version CurrentVersion { get { return Assembly.GetExecutingAssembly().GetName().Version; } }
        

        public static bool IsCurrentVersion(this Version version)
        {
            return CurrentVersion ==  version;
        }

        public static bool IsOlderVersion(this Version version)
        {
            return CurrentVersion > version;
        }

        public static bool IsNewerVersion(this Version version)
        {
            return CurrentVersion < version;
        }
    }
}
