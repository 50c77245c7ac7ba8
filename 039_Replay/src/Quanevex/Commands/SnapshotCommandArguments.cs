/*
 * Takes the last two tokens as source device and target path, and keeps every token, including any
 * server info and command, in Arguments. No count check is made, so an array with fewer than two
 * elements throws IndexOutOfRangeException. Create lets that exception propagate, while
 * CreateFromInteractive returns null.
 */
namespace Replay.Quanevex.Commands
{
    public class SnapshotCommandArguments : CommandArguments
    {
        /// <summary>
        /// With skip false, ListSnapshotAgentCommandHandler can split Arguments back into all of
        /// the original tokens.
        /// </summary>
        private SnapshotCommandArguments(string[] args) : base(args, skip: false)
        {
            SourceDevice = args[args.Length - 2];
            TargetPath = args[args.Length - 1];
        }

        public string SourceDevice { get; private set; }

        public string TargetPath { get; private set; }

        public static SnapshotCommandArguments Create(string[] args)
        {
            return new SnapshotCommandArguments(args);
        }

        public static SnapshotCommandArguments CreateFromInteractive(string[] args)
        {
            try
            {
                return new SnapshotCommandArguments(args);
            }
            catch
            {
                return null;
            }
        }
    }
}
