namespace Replay.Common.Implementation.Utilities
{
    // mntent type for linux (unmanaged type)
    public struct MntEntry
    {
        // members that coinside with mntent structure.
        public string fsName;
        /// <summary>
        /// The remaining members follow the mntent field order, which the struct mirrors.
        /// </summary>
        public string dir;
        public string type;
        public string opts;
        public int frequency;
        public int passno;
    }
}
