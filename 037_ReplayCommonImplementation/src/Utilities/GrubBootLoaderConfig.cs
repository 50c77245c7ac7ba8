/*
 * Loads a GRUB configuration file into memory as lines of tokens split on single spaces, lets
 * callers rewrite whole tokens by prefix, by regular expression or by position, and writes the
 * result back. Every edit changes only _lines, and nothing reaches disk until SaveChanges joins
 * the tokens with single spaces. Split(' ') keeps an empty token for each repeated space, so the
 * original spacing survives a load-and-save round trip. The static CollectConfigurationFiles
 * separately finds which of a fixed set of GRUB config paths exist under a mounted root.
 */
using Replay.Common.Contracts.Metadata.System;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Replay.Common.Implementation.Utilities
{
    public class GrubBootLoaderConfig : IBootLoaderConfig
    {
        #region Private Members
        /// <summary>
        /// One string array per file line; the edit methods replace this list, or mutate its
        /// arrays, in place.
        /// </summary>
        private List<string[]> _lines;
        private string _configFilePath;
        #endregion

        /// <summary>
        /// rootPath is joined by plain concatenation: "/mnt/sysroot" turns "/etc/grub.conf" into
        /// "/mnt/sysroot/etc/grub.conf", and an empty rootPath checks the running system's own
        /// paths.
        /// </summary>
        public static IList<string> CollectConfigurationFiles(string rootPath, OperatingSystemFamily os, bool isEfi = false)
        {
            var paths = new List<string>();
            var filesPath = new List<string>()
            {
                // REDHAT
                "/etc/grub.conf",
                // SUSE
                "/etc/default/grub",
                 // REDHAT
                "/boot/grub/grub.conf",
                // SUSE
                "/boot/grub2/grub.cfg",
                // OPEN
                "/boot/grub/menu.lst"
            };

            // With EFI, the EFI paths are added after the BIOS ones, and only CentOS 6/7/8-based
            // systems are accepted. Any other OS throws before any file is checked.
            if (isEfi)
            {
                if (os.IsCentos6Based() ||
                    os.IsCentos7Based() ||
                    os.IsCentos8Based())
                {
                    filesPath.Add("/boot/efi/efi/redhat/grub.conf");
                    filesPath.Add("/boot/efi/EFI/centos/grub.conf");
                    filesPath.Add("/boot/efi/efi/redhat/grub.cfg");
                    filesPath.Add("/boot/efi/EFI/centos/grub.cfg");
                }
                else
                {
                    throw new NotSupportedException($"Fix EFI GRUB config for the OS: {os} is not supported.");
                }
            }

            // The result keeps the order of filesPath and lists only files that exist.
            filesPath.ForEach(f => { if (File.Exists(rootPath + f)) paths.Add(rootPath + f); });

            return paths;
        }

        #region Ctor

        /// <summary>
        /// Boot loader config file constructor
        /// </summary>
        /// <param name="path">Path to config</param>
        public GrubBootLoaderConfig(string path)
        {
            if (!File.Exists(path))
            {
                throw new IOException("File does not exist");
            }
            _configFilePath = path;
            _lines = new List<string[]>();
            foreach (var line in File.ReadAllLines(path))
            {
                // Only spaces separate tokens, so a tab-separated word stays inside one token.
                _lines.Add(line.Split(' '));
            }
        }

        #endregion
        #region IBootLoader Realization

        /// <summary>
        /// The whole matching token is replaced, not just its prefix: pattern "root=" with newValue
        /// "root=/dev/sda1" turns "root=UUID=x" into "root=/dev/sda1" on every line. An empty
        /// pattern matches every token.
        /// </summary>
        public bool ReplaceByPattern(string startingPattern, string newValue)
        {
            bool isReplaced = false;
            _lines = _lines.Select(l =>
            {
                var f = l.Select(s =>
                    {
                        if (s.StartsWith(startingPattern, StringComparison.Ordinal))
                        {
                            s = newValue;
                            isReplaced = true;
                        }
                        return s;
                    }).ToArray();
                return f;
            }).ToList();
            return isReplaced;
        }

        /// <summary>
        /// IsMatch looks for the pattern anywhere in a token, and a match replaces the entire token
        /// with replace rather than only the matched text, so anchors such as "^quiet$" keep it to
        /// exact tokens.
        /// </summary>
        public bool ReplaceByRegEx(string findExpression, string replace)
        {
            var regExpression = new Regex(findExpression);
            bool isReplaced = false;
            _lines = _lines.Select(l => {
                var f = l.Select(s =>
                {
                    if (regExpression.IsMatch(s))
                    {
                        s = replace;
                        isReplaced = true;
                    }
                    return s;
                }).ToArray();
                return f;
            }).ToList();
            return isReplaced;
        }

        /// <summary>
        /// The token becomes an empty string rather than disappearing, so after saving, the line
        /// keeps a doubled space where the token was.
        /// </summary>
        public bool RemoveByPattern(string startingPattern)
        {
            return ReplaceByPattern(startingPattern, "");
        }

        /// <summary>
        /// matchNum and replaceNum are zero-based token indexes. A line changes only if it has more
        /// tokens than both indexes and its trimmed token at matchNum equals matchPattern. For
        /// ["kernel", "/old", "ro"] with matchNum 0, "kernel", replaceNum 1 and "/new", the line
        /// becomes "kernel /new ro", and a replaced token that began with "#" keeps that "#".
        /// </summary>
        public void ReplaceValueMatchingAnother(uint matchNum, string matchPattern, uint replaceNum, string replaceStr)
        {
            _lines = _lines.Select(f =>
            {
                if (f.Length > matchNum && f.Length > replaceNum && f[matchNum].Trim() == matchPattern)
                {
                    f[replaceNum] = f[replaceNum].StartsWith("#", StringComparison.Ordinal) ? "#" : "";
                    f[replaceNum] += replaceStr;
                }
                return f;
            }).ToList();
        }

        public void SaveChanges()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                _lines.ForEach(x =>
                {
                    string line = string.Join(" ", x);
                    sb.AppendLine(line);
                });

                // Opening with append set to false overwrites the file; AppendLine ends every
                // line, including the last, with Environment.NewLine.
                using (var rewriteStream = new StreamWriter(_configFilePath, false))
                {
                    rewriteStream.Write(sb.ToString());
                    rewriteStream.Flush();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
