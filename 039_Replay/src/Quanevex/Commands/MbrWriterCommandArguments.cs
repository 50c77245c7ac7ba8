/*
 * Reads exactly five slots: server info, command, device path, mount point and drive path, in that
 * order. The command-line array must therefore carry both leading tokens, while
 * CreateFromInteractive pads two empty placeholders in front of the three user values. Any other
 * length throws, and both factories catch the exception and return null.
 */
using System;
using System.Collections.Generic;

namespace Replay.Quanevex.Commands
{
    public class MbrWriterCommandArguments : CommandArguments
    {
        private const int ARG_COUNT = 5;

        private MbrWriterCommandArguments(string[] args) : base(args, skip: true)
        {
            if (args.Length != ARG_COUNT)
            {
                throw new ArgumentException("Invalid arguments for mbr write command.");
            }

            // The indices start at 2 because the first two slots are never read.
            DevicePath = args[2];
            MountPoint = args[3];
            DrivePath = args[4];
        }

        public string DevicePath { get; private set; }

        public string MountPoint { get; private set; }

        public string DrivePath { get; private set; }

        public static MbrWriterCommandArguments Create(string[] args)
        {
            try
            {
                return new MbrWriterCommandArguments(args);
            }
            catch
            {
                return null;
            }
        }

        public static MbrWriterCommandArguments CreateFromInteractive(string[] args)
        {
            try
            {
                List<string> argsToPass = new List<string>(args);
                argsToPass.Insert(0, string.Empty);
                argsToPass.Insert(0, string.Empty);

                return new MbrWriterCommandArguments(argsToPass.ToArray());
            }
            catch
            {
                return null;
            }
        }
    }
}
