/*
 * Formatting helpers for report descriptions: tab and newline constants, a tab-indent helper, and
 * a writer that prints a named collection and wraps its items onto double-tabbed lines near a
 * fixed width.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Replay.Core.Contracts.Reporting.Extensions
{
    public static class StringFormattingExtensions
    {
        public const char TabLiteral = '\t';
        public static readonly string NewLineTabbed = Environment.NewLine + TabLiteral;
        public static readonly string NewLineDoubleTabbed = Environment.NewLine + new string(TabLiteral, 2);
        public static readonly string NewLineDoubleTabbedAfterComma = ',' + NewLineDoubleTabbed;
        private const int LineLength = 80;

        public static StringBuilder AppendCollection<T>(this StringBuilder builder, string name, ICollection<T> enumerable)
        {
            builder.AppendTab()
                .AppendFormat(CultureInfo.InvariantCulture, "{0}: ", name);

            // A null or empty collection is written as "any" and ends the line at once.
            if (enumerable == null || !enumerable.Any())
                return builder.AppendLine("any");

            builder.Append(NewLineDoubleTabbed);
            // Aggregate without a seed uses the first item as the starting text and calls the
            // lambda from the second item on, so -1 is replaced by the second item's length. With
            // Guids (36 characters each), items two and three give 72 and then 108, so wrapping
            // starts at the third item. Lines then hold two Guids each. A single item is returned
            // without calling the lambda.
            var currentLineLength = -1;

            var collectedLine = enumerable.Select(x => x.ToString()).Aggregate(
                (acc, item) =>
                {
                    if (currentLineLength == -1)
                        currentLineLength = item.Length;

                    if (currentLineLength + item.Length <= LineLength)
                    {
                        currentLineLength += item.Length;
                        return String.Join(", ", acc, item);
                    }
                    currentLineLength = item.Length;
                    // The comma is placed before the line break, so a wrapped line ends with ","
                    // and the next item starts a fresh double-tabbed line.
                    return string.Join(NewLineDoubleTabbedAfterComma, acc, item);
                });

            return builder.AppendLine(collectedLine);
        }

        public static StringBuilder AppendTab(this StringBuilder builder)
        {
            builder.Append(TabLiteral);
            return builder;
        }

        public static string Indent(this string source)
        {
            // A tab is added at the start and after every newline; a trailing newline in the
            // source therefore leaves a trailing tab.
            return TabLiteral + source.Replace(Environment.NewLine, NewLineTabbed);
        }
    }
}
