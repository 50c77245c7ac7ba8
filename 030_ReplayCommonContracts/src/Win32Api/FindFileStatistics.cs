/*
 * Counters for a file search that are shared between threads: directories and files visited, and
 * the directory currently being walked. Every read, write and increment takes the same private
 * lock, so a reporting thread sees whole values while a search thread updates them.
 */
using System;

namespace Replay.Common.Contracts.Win32Api
{
    public class FindFileStatistics
    {
        private UInt32 _directoriesVisited;
        private UInt32 _filesVisited;
        private String _currentDirectory;
        private readonly object _lock = new object();

        public FindFileStatistics(String currentDirectory)
        {
            _currentDirectory = currentDirectory;
        }

        public UInt32 DirectoriesVisited
        {
            get
            {
                lock (_lock)
                {
                    return _directoriesVisited;
                }
            }
        }

        public UInt32 FilesVisited
        {
            get
            {
                lock (_lock)
                {
                    return _filesVisited;
                }
            }
        }

        public String CurrentDirectory
        {
            get
            {
                lock (_lock)
                {
                    return _currentDirectory;
                }
            }
            set
            {
                lock (_lock)
                {
                    _currentDirectory = value;
                }
            }
        }

        public void IncrementVisitedDirectories()
        {
            lock (_lock)
            {
                // The counter is a UInt32. Unless checked arithmetic is turned on, it wraps to
                // zero after 4,294,967,295 increments instead of throwing.
                _directoriesVisited++;
            }
        }

        public void IncrementVisitedFiles()
        {
            lock (_lock)
            {
                _filesVisited++;
            }
        }
    }
}
