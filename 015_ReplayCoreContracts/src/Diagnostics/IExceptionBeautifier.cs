using System;

namespace Replay.Core.Contracts.Diagnostics
{
    /// <summary>
    /// An interface for exception beautifier.
    /// </summary>
    public interface IExceptionBeautifier
    {
        /// <summary>
        /// Converts the whole exception tree with all details into a detailed human readable text representation.
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        ExceptionText PrettyPrintExceptionTree(Exception exception);

        /// <summary>
        /// Converts the tiem specified exception into multiline text representation, intended to facilitate friendly exceptions reporing.  
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        ExceptionText PrettyPrintException(Exception exception);
    }
}
