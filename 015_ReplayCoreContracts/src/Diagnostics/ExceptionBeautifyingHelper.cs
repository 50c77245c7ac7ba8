/*
 * Turns an exception, including aggregate and nested inner exceptions, into a tree of
 * ExceptionText nodes with readable text, and packs that tree into a WCFClientBase.ServerError.
 * PrettyPrintExceptionTree walks the exceptions and calls PrettyPrintException for each node. That
 * method uses fixed localized text for four argument and null-reference types, a caller-supplied
 * handler, or the spaced-out type name. Duplicate siblings and nodes that repeat their parent are
 * then merged using ExceptionText hash codes. CreateServerErrorForException renders the inner
 * nodes as an indented bullet list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

using Replay.Localization.Base.Contracts;

using Replay.Core.Contracts.Diagnostics.Resources;

namespace Replay.Core.Contracts.Diagnostics
{
    public static class ExceptionBeautifyingHelper
    {
        /// <summary>
        /// Inserts a space where a non-capital is followed by a capital.
        /// "InvalidOperationException" becomes "Invalid Operation Exception", while "IOException"
        /// stays joined.
        /// </summary>
        private static readonly Regex PascalCaseWordRegex = new Regex(@"([^A-Z])([A-Z])");

        /// <summary>
        /// Each entry is removed wherever it occurs before spacing, so "O3EStorageException" ends
        /// up as "Storage Exception".
        /// </summary>
        private static readonly string[] IgnoredWords = new[] { "O3E" };

        /// <summary>
        /// Matched by exact runtime type, so subclasses not listed here fall through. These entries
        /// take priority over any handler the caller registers for the same type.
        /// </summary>
        private static readonly Dictionary<Type, string> BugExceptionMessages = new Dictionary<Type, string>
        {
            {typeof (NullReferenceException), DiagnosticsLocalization.NullReferenceExceptionWasThrown},
            {typeof (ArgumentNullException), DiagnosticsLocalization.AnArgumentWasUnexpectedlyNull},
            {typeof (ArgumentOutOfRangeException), DiagnosticsLocalization.AnArgumentWasOutOfRange},
            {typeof (ArgumentException), DiagnosticsLocalization.AnArgumentWasNotValid}
        };

        /// <summary>
        /// Message comes from the root node. With inner nodes, Detail is the root's Detail plus a
        /// colon (when non-empty), followed by every inner node rendered as bullets. Otherwise the
        /// root's Detail is copied unchanged.
        /// </summary>
        public static WCFClientBase.ServerError CreateServerErrorForException(
                Exception exception,
                IDictionary<Type, Func<Exception, ExceptionText>> exceptionHandlers,
                Func<Exception, bool> isProcessInnerExceptionsRequired)
        {
            var exceptionText = PrettyPrintExceptionTree(
                    exception, exceptionHandlers, isProcessInnerExceptionsRequired);
            var serializableException = new WCFClientBase.ServerError(exception) { Message = exceptionText.Message };
            if (exceptionText.InnerExceptions.Any())
            {
                var stringBuilder = new StringBuilder();
                if (!string.IsNullOrEmpty(exceptionText.Detail))
                {
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}:", exceptionText.Detail);
                    stringBuilder.AppendLine();
                }

                foreach (var exceptionInfo in exceptionText.InnerExceptions)
                {
                    FormatInnerException(stringBuilder, exceptionInfo, 0);
                }

                serializableException.Detail = stringBuilder.ToString();
            }
            else
            {
                serializableException.Detail = exceptionText.Detail;
            }

            return serializableException;
        }

        /// <summary>
        /// Returns a single node with no children, and null input gives the unknown-error text. The
        /// handlers dictionary is read only for non-null exceptions outside BugExceptionMessages.
        /// When there is no handler, or it returns null, Message is the beautified type name and
        /// Detail is exception.Message, or Message again when that is blank.
        /// </summary>
        public static ExceptionText PrettyPrintException(
                Exception exception, IDictionary<Type, Func<Exception, ExceptionText>> exceptionHandlers)
        {
            ExceptionText output = null;
            if (exception == null)
            {
                output = new ExceptionText { Message = DiagnosticsLocalization.UnknownError };
                return output;
            }

            var type = exception.GetType();
            if (BugExceptionMessages.ContainsKey(type))
            {
                output = PrettyPrintBugException(exception);
            }
            else if (exceptionHandlers.ContainsKey(type))
            {
                output = exceptionHandlers[type].Invoke(exception);
            }

            if (output == null)
            {
                output = new ExceptionText { Message = BeautifyExceptionTypeName(exception.GetType().Name) };
                output.Detail = string.IsNullOrWhiteSpace(exception.Message)
                                    ? output.Message
                                    : exception.Message;
            }

            return output;
        }

        /// <summary>
        /// An AggregateException is flattened first. With two or more inner exceptions, a
        /// multiple-errors parent gets one subtree each, duplicates are combined, and a lone
        /// survivor replaces the parent. With one inner exception the aggregate is skipped, and
        /// with none its null InnerException yields the unknown-error node. Other exceptions follow
        /// only the single InnerException chain, and only while the predicate accepts the outer
        /// exception.
        /// </summary>
        public static ExceptionText PrettyPrintExceptionTree(
                Exception exception,
                IDictionary<Type, Func<Exception, ExceptionText>> exceptionHandlers,
                Func<Exception, bool> isProcessInnerExceptionsRequired)
        {
            ExceptionText output;

            var aggregateException = exception as AggregateException;
            if (aggregateException != null)
            {
                aggregateException = aggregateException.Flatten();
                if (aggregateException.InnerExceptions.Count > 1)
                {
                    var parent = new ExceptionText
                                     {
                                         Message = DiagnosticsLocalization.FailedDueToMultipleErrors
                                     };

                    foreach (var innerException in aggregateException.InnerExceptions)
                    {
                        parent.InnerExceptions.Add(
                                PrettyPrintExceptionTree(innerException, exceptionHandlers, isProcessInnerExceptionsRequired));
                    }

                    CombineDuplicateInnerExceptions(parent);
                    output = parent.InnerExceptions.Count == 1
                                     ? parent.InnerExceptions.Single()
                                     : parent;
                }
                else
                {
                    output = PrettyPrintExceptionTree(
                            aggregateException.InnerException, exceptionHandlers, isProcessInnerExceptionsRequired);
                }
            }
            else
            {
                output = PrettyPrintException(exception, exceptionHandlers);
                if (exception != null &&
                    exception.InnerException != null &&
                    isProcessInnerExceptionsRequired(exception))
                {
                    output.InnerExceptions.Add(
                            PrettyPrintExceptionTree(
                                    exception.InnerException, exceptionHandlers, isProcessInnerExceptionsRequired));
                }
            }

            // Runs at every recursion level, so each subtree arrives already collapsed.
            CollapseDuplicateInnerExceptionBranches(output);
            return output;
        }

        /// <summary>
        /// Keeps the text after the last dot. An empty or all-dot name leaves no parts, and Last
        /// throws InvalidOperationException.
        /// </summary>
        public static string BeautifyExceptionTypeName(string exceptionTypeName)
        {
            string beautifiedExceptionTypeName = exceptionTypeName.Split(new[] {'.'}, StringSplitOptions.RemoveEmptyEntries).Last();

            beautifiedExceptionTypeName = RemoveIgnoredWords(beautifiedExceptionTypeName);
            return PascalCaseWordRegex.Replace(
                    beautifiedExceptionTypeName, match => match.Groups[1].Value + " " + match.Groups[2].Value);
        }

        /// <summary>
        /// Only reached for types in BugExceptionMessages, so every lookup below finds its key.
        /// Detail adds the declaring type and method name of the chosen stack frame when one is
        /// available.
        /// </summary>
        private static ExceptionText PrettyPrintBugException(Exception exception)
        {
            var output = new ExceptionText { Message = DiagnosticsLocalization.AnUnexpectedErrorOccurred };
            var type = exception.GetType();

            var stackFrame = GetFirstInterestingStackFrame(exception);
            if (stackFrame != null)
            {
                var methodBase = stackFrame.GetMethod();
                if (methodBase != null)
                {
                    output.Detail = SafeFormatter.Format(
                            DiagnosticsLocalization.Culture,
                            DiagnosticsLocalization.InCodeLocatedInOrCalledBy,
                            BugExceptionMessages[type],
                            methodBase.DeclaringType.Name,
                            methodBase.Name);
                }
                else
                {
                    output.Detail = BugExceptionMessages[type];
                }
            }
            else
            {
                output.Detail = BugExceptionMessages[type];
            }

            return output;
        }

        /// <summary>
        /// Returns the first frame of the exception's own trace whose type and assembly names don't
        /// start with System, mscorlib or nunit (in any case), whose type name doesn't start with
        /// "&lt;&gt;", and whose method name doesn't start with "&lt;". If no frame qualifies, it
        /// returns the first frame, or null when there are no frames.
        /// </summary>
        private static StackFrame GetFirstInterestingStackFrame(Exception exception)
        {
            var stackFrames = new StackTrace(exception).GetFrames();
            if (stackFrames != null)
            {
                foreach (var stackFrame in stackFrames)
                {
                    var methodBase = stackFrame.GetMethod();
                    if (methodBase != null)
                    {
                        var declaringType = methodBase.DeclaringType;
                        if (!declaringType.FullName.StartsWith("System", StringComparison.OrdinalIgnoreCase) &&
                            !declaringType.Assembly.FullName.StartsWith("System", StringComparison.OrdinalIgnoreCase) &&
                            !declaringType.Assembly.FullName.StartsWith("mscorlib", StringComparison.OrdinalIgnoreCase) &&
                            !declaringType.Assembly.FullName.StartsWith("nunit", StringComparison.OrdinalIgnoreCase) &&
                            !declaringType.Name.StartsWith("<>", StringComparison.OrdinalIgnoreCase) &&
                            !methodBase.Name.StartsWith("<", StringComparison.OrdinalIgnoreCase))
                        {
                            return stackFrame;
                        }
                    }
                }

                return stackFrames.FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Each entry starts on a new line after a blank one and is indented four spaces per level.
        /// For example, a level-1 node "B" with Detail "x" becomes four spaces then "* B: x".
        /// Children follow depth-first.
        /// </summary>
        private static void FormatInnerException(StringBuilder sb, ExceptionText exceptionText, int indentLevel)
        {
            sb.AppendLine();
            sb.Append(' ', 4 * indentLevel);

            sb.AppendFormat(CultureInfo.InvariantCulture, "* {0}", exceptionText.Message);

            if (!string.IsNullOrEmpty(exceptionText.Detail))
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, ": {0}", exceptionText.Detail);
            }

            sb.AppendLine();

            foreach (var innerException in exceptionText.InnerExceptions)
            {
                FormatInnerException(sb, innerException, indentLevel + 1);                
            }
        }

        /// <summary>
        /// Works bottom-up, merging children first. Siblings with equal
        /// HashCodeIncludingDescendants count as duplicates, and the first of each group is kept,
        /// in order of first appearance.
        /// </summary>
        private static void CombineDuplicateInnerExceptions(ExceptionText exceptionText)
        {
            foreach (var innerException in exceptionText.InnerExceptions)
            {
                CombineDuplicateInnerExceptions(innerException);
            }

            var groupedInnerExceptions = exceptionText.InnerExceptions.GroupBy(x => x.HashCodeIncludingDescendants).ToArray();
            exceptionText.InnerExceptions.Clear();
            foreach (var innerExceptionGroup in groupedInnerExceptions)
            {
                exceptionText.InnerExceptions.Add(innerExceptionGroup.First());
            }
        }

        /// <summary>
        /// Loops over a copy because children are removed and appended during the loop. A child
        /// whose own hash equals the parent's is dropped, and its already-collapsed children move
        /// to the end of the parent's list. So "Failed: disk" over "Failed: disk" over "Timeout"
        /// becomes "Failed: disk" over "Timeout".
        /// </summary>
        private static void CollapseDuplicateInnerExceptionBranches(ExceptionText exceptionText)
        {
            foreach (var innerException in exceptionText.InnerExceptions.ToArray())
            {
                CollapseDuplicateInnerExceptionBranches(innerException);

                if (exceptionText.HashCodeForSelf == innerException.HashCodeForSelf)
                {
                    exceptionText.InnerExceptions.Remove(innerException);
                    foreach (var innerInnerException in innerException.InnerExceptions)
                    {
                        exceptionText.InnerExceptions.Add(innerInnerException);
                    }
                }
            }
        }

        /// <summary>
        /// Each ignored word is used as a regex pattern, and every match is deleted.
        /// </summary>
        private static string RemoveIgnoredWords(string exceptionTypeName)
        {
            return IgnoredWords.Aggregate(
                    exceptionTypeName, (current, ignoredWord) => Regex.Replace(current, ignoredWord, string.Empty));
        }
    }
}
