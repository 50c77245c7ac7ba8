/*
 * Edits an ELILO configuration file as an in-memory list of lines. The constructor reads the whole
 * file, and the pattern methods change only the list. SaveChanges writes the list back over the
 * file, so edits made without it are lost.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Contracts.Metadata.System;

namespace Replay.Common.Implementation.Utilities
{
    public class EliloBootLoaderConfig : IBootLoaderConfig
    {
        private IList<string> _lines;
        private string _configFilePath;

        public EliloBootLoaderConfig(string path)
        {
            if (!File.Exists (path))
            {
                throw new IOException ("File does not esits");
            }

            _configFilePath = path; 
            _lines = new List<string> ();
            _lines = File.ReadAllLines (path).ToList ();
        }

        /// <summary>
        /// Example: rootPath "/mnt" with LinuxSles12 gives "/mnt/etc/elilo.conf" and
        /// "/mnt/boot/efi/efi/SuSE/elilo.conf". The Red Hat, CentOS 5/6 and Oracle families use
        /// "redhat" instead, and other families throw NotSupportedException. The paths are not
        /// checked for existence.
        /// </summary>
        public static IList<string> CollectConfigurationFiles(string rootPath, OperatingSystemFamily os)
        {
            string prefix;

            switch (os)
            {
                case OperatingSystemFamily.LinuxUbuntu:
                case OperatingSystemFamily.LinuxDebian7:
                case OperatingSystemFamily.LinuxDebian8:
                case OperatingSystemFamily.LinuxCentos7:
                case OperatingSystemFamily.LinuxSles11:
                case OperatingSystemFamily.LinuxSles12:
                    prefix = "SuSE";
                    break;

                case OperatingSystemFamily.LinuxCentos5:
                case OperatingSystemFamily.LinuxCentos6:
                case OperatingSystemFamily.LinuxRedhat5:
                case OperatingSystemFamily.LinuxRedhat6:
                case OperatingSystemFamily.LinuxOracle6:
                    prefix = "redhat";
                    break;

                default:
                    throw new System.NotSupportedException(string.Format("Fix ELILO config for the OS: {0} is not supported.", os));
            }

            return new string[]
            {
                rootPath + "/etc/elilo.conf",
                rootPath + "/boot/efi/efi/" + prefix + "/elilo.conf"
            };
        }

        /// <summary>
        /// Every line whose trimmed start begins with the pattern is changed. The indent before the
        /// pattern is kept, and the rest of the line becomes newValue. Example: "  image=old" with
        /// "image=" and "image=new" becomes "  image=new". Returns whether any line matched.
        /// </summary>
        public bool ReplaceByPattern(string startingPattern, string newValue)
        {
            bool replaced = false;

            _lines = _lines.Select(line =>{
                    if (line.TrimStart (Utilities.LinuxUtilities.SpaceTabSeparator).StartsWith (startingPattern, System.StringComparison.Ordinal))
                    {
                        line = line.Substring (0, line.IndexOf (startingPattern, System.StringComparison.Ordinal)) + newValue;
                        replaced = true;
                    }
                    return line;
                }
            ).ToList ();

            return replaced;
        }

        /// <summary>
        /// Only the first matching line is removed; List.Remove drops the first equal string, which
        /// is that same line.
        /// </summary>
        public bool RemoveByPattern(string startingPattern)
        {
            var removed = false;

            var lineToRemove = _lines.FirstOrDefault(l => 
                    l.TrimStart (Utilities.LinuxUtilities.SpaceTabSeparator).StartsWith (startingPattern, System.StringComparison.Ordinal));

            if (!string.IsNullOrEmpty(lineToRemove))
            {
                _lines.Remove(lineToRemove);
                removed = true;
            }

            return removed;
        }

        public void ReplaceValueMatchingAnother(uint matchNum, string matchPattern, uint replaceNum, string replaceStr)
        {
            throw new System.NotSupportedException();
        }

        public bool ReplaceByRegEx(string findExpression, string replace)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The file is deleted and then written fresh from _lines, so the append flag finds no old
        /// content to keep.
        /// </summary>
        public void SaveChanges()
        {
            try
            {
                File.Delete (_configFilePath);

                using (var file = new System.IO.StreamWriter (_configFilePath, true))
                {
                    foreach (string line in _lines)
                    {
                        file.WriteLine (line);
                    }
                }
            }
            catch(System.Exception exc)
            {
                throw exc;
            }
        }
    }
}
