/*
 * Gathers ROFS integer constants in groups: version numbers, open-mode bit flags, directory entry
 * kinds, access bit flags and size limits. The open-mode and access groups use powers of two so
 * their values can be OR-ed together, while versions and entry kinds are plain sequential values.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    public static class RofsConstants
    {
        // ---------------- RofsVersion Enum --------------//
        public const int RofsVersion1 = 1;
        /// <summary>
        /// Versions count up from 1 and are compared as whole values, not bits.
        /// </summary>
        public const int RofsVersion2 = 2;
        public const int RofsVersion3 = 3;

        // -------- RofsOpenMode Enum-------------//

        /// <summary>
        /// Binary 0001
        /// </summary>
        public const int RofsOpenRead = 1;

        /// <summary>
        /// Binary 0010
        /// </summary>
        public const int RofsOpenWrite = 2;

        /// <summary>
        /// Binary 0100
        /// </summary>
        public const int RofsOpenOpdupSource = 4;

        /// <summary>
        /// Binary 1000
        /// </summary>
        public const int RofsOpenCreate = 8;

        /// <summary>
        /// Binary 10000
        /// </summary>
        public const int RofsOpenOpdupTarget = 16;

        /// <summary>
        /// These continue the power-of-two sequence, so each open mode owns one bit; for example
        /// RofsOpenRead | RofsOpenCreate gives 9. The open-mode values line up bit for bit with the
        /// OpenModes enum, so an int cast keeps the same bits.
        /// </summary>
        public const int RofsOpenAppend = 32;
        public const int RofsOpenExclusive = 64;
        public const int RofsOpenNoBlock = 128;
        /// <summary>
        /// Binary 100000000
        /// </summary>
        public const int RofsOpenExclusiveBlock = 256;

        // -------- RofsDirentryType Enum--------//

        public const int RofsDirentryDirectory = 0;
        /// <summary>
        /// Entry kinds run from 0 to 7 and are not flags, so test them with equality.
        /// </summary>
        public const int RofsDirentryFile = 1;
        public const int RofsDirentryBlk = 2;
        public const int RofsDirentryChr = 3;
        public const int RofsDirentryFifo = 4;
        public const int RofsDirentryLink = 5;
        public const int RofsDirentrySock = 6;
        public const int RofsDirentryUnknown = 7;

        // ----------- RofsAccess Enum-----------//

        /// <summary>
        /// Binary 0001
        /// </summary>
        public const int RofsAccessF = 1;

        /// <summary>
        /// Binary 0010
        /// </summary>
        public const int RofsAccessR = 2;

        /// <summary>
        /// Binary 0100
        /// </summary>
        public const int RofsAccessW = 4;

        /// <summary>
        /// Binary 1000
        /// </summary>
        public const int RofsAccessX = 8;

        // ------- End of Enums ----------- //
        public const int RofsMaxName = 1024;
        public const int RofsTimestampLen = 64;

        /// <summary>
        /// Length limits, kept separate from the flag groups.
        /// </summary>
        public const int RofsMaxStorageGroupName = 256;
        public const int RofsMaxPassphraseLength = 255;
        public const int RofsMaxServiceStatusString = 256;
    }
}
