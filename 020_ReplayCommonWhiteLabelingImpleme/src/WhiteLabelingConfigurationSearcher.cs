/*
 * Finds the product configuration file by checking the folder that holds the executing assembly
 * and then its parent folders in turn. It returns the first match's full path, or an empty string
 * when nothing is found within the allowed depth.
 */
using Replay.Common.WhiteLabeling.Contracts;
using Replay.Logging;
using System;
using System.IO;
using System.Reflection;

namespace Replay.Common.WhiteLabeling.Implementation
{
    public class WhiteLabelingConfigurationSearcher : IWhiteLabelingConfigurationSearcher
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Number of parent levels to climb above the assembly folder. The loop checks depth + 1
        /// folders, so the default of 2 covers the folder, its parent and its grandparent. A
        /// negative value checks no folder at all.
        /// </summary>
        private readonly int _searchFolderDepth;

        public WhiteLabelingConfigurationSearcher()
        {
            _searchFolderDepth = 2;
        }

        public WhiteLabelingConfigurationSearcher(int searchFolderDepth)
        {
            _searchFolderDepth = searchFolderDepth;
        }

        public string Search()
        {
            return GetCustomizableFilePath();
        }

        private string GetCustomizableFilePath()
        {
            var parent = new DirectoryInfo(GetBinariesPath());

            _logger.Trace("Start searching path '{0}'. Searching depth in parent folders is {1} levels.", parent, _searchFolderDepth);

            for (var i = 0; i <= _searchFolderDepth; i++)
            {
                if (parent == null)
                {
                    _logger.Trace("White Labeling file has not been found.");
                    return string.Empty;
                }

                var path = Path.Combine(parent.FullName, WhiteLabelStrings.ProductConfigurationFileName);

                if (File.Exists(path))
                {
                    _logger.Trace("White Labeling file has been found. Path {0}", path);
                    return path;
                }

                parent = parent.Parent;
            }

            _logger.Trace("White Labeling file has not been found.");
            return string.Empty;
        }

        private static string GetBinariesPath()
        {
            // CodeBase is a URI string, so it is parsed first. LocalPath turns it back into a file
            // system path before the file name is stripped.
            var current = new Uri(Assembly.GetExecutingAssembly().CodeBase);
            return Path.GetDirectoryName(current.LocalPath);
        }
    }
}
