/*
 * Flag set of diagnostic info kinds, in which only RepositoryStructureDump (bit 0) is defined.
 */
using System;

namespace Replay.Core.Contracts.Diagnostics
{
    [Flags]
    public enum DiagnosticInfoTypes
    {
        RepositoryStructureDump = 1
    }
}
