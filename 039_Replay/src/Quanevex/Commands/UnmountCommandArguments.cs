/*
 * Parses unmount arguments into exactly three slots: server info, command and device path. Any
 * other length throws. Both factories catch failures and return null, and the interactive factory
 * always pads two empty slots.
 */
using System;
using System.Collections.Generic;

namespace Replay.Quanevex.Commands
{
    public class UnmountCommandArguments : CommandArguments
    {
        private const int ARG_COUNT = 3;

        /// <summary>
        /// Only args[2] is read, so the first two slots may hold anything.
        /// </summary>
        private UnmountCommandArguments(string[] args) : base(args, skip: true)
        {
            if (args.Length != ARG_COUNT)
            {
                throw new ArgumentException("Invalid arguments for unmount command.");
            }

            DevicePath = args[2];
        }

        public string DevicePath { get; private set; }

        /// <summary>
        /// For example, {"u:p@h","u","/dev/x"} is passed on unchanged, while {"u","/dev/x"} becomes
        /// {"","u","/dev/x"}. An empty array fails on args[0] and returns null.
        /// </summary>
        public static UnmountCommandArguments Create(string[] args)
        {
            try
            {
                var argsToPass = new List<string>(args);
                // The command-line array already holds the command token; a placeholder stands in
                // for the server info only when none was given, which gives the three slots.
                if (!CommandParser.ValidateServerInformation(args[0]))
                {
                    argsToPass.Insert(0, string.Empty);
                }

                return new UnmountCommandArguments(argsToPass.ToArray());
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The interactive input is expected to hold only the device path, so two placeholders
        /// bring it to three slots.
        /// </summary>
        public static UnmountCommandArguments CreateFromInteractive(string[] args)
        {
            try
            {
                List<string> argsToPass = new List<string>(args);
                argsToPass.Insert(0, string.Empty);
                argsToPass.Insert(0, string.Empty);

                return new UnmountCommandArguments(argsToPass.ToArray());
            }
            catch
            {
                return null;
            }
        }
    }
}
