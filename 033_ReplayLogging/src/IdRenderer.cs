#region using

using System.Linq;
using System.Text;
using NLog;
using NLog.LayoutRenderers;

#endregion

namespace Replay.Logging
{
    /// <summary>
    ///     Render job id
    /// </summary>
    [LayoutRenderer("ndlc")]
    public class IdRenderer : LayoutRenderer
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="IdRenderer" /> class.
        /// </summary>
        public IdRenderer()
        {
            // A single space between values is the default; an empty IdName reads the unnamed
            // stack that NDLC.Push(context) writes to.
            Delimiter = " ";
            IdName = string.Empty;
        }

        /// <summary>
        ///     Gets or sets the name of the custom identifier (when empty - no name will be displayed).
        /// </summary>
        public string IdName { get; set; }

        /// <summary>
        ///     Values separator
        /// </summary>
        public string Delimiter { get; set; }

        /// <summary>
        ///     Writes the log Id to the specified <see cref="StringBuilder" />.
        /// </summary>
        /// <param name="builder"><see cref="StringBuilder" /> to append the rendered data to.</param>
        /// <param name="logEvent">Logging event.</param>
        protected override void Append(StringBuilder builder, LogEventInfo logEvent)
        {
            // Stacks are stored newest first, so reversing gives outermost-to-innermost order. For
            // pushes "A" then "B", this yields A, B.
            var stack = NDLC.GetStackForKey(IdName).Reverse();

            // An empty stack writes nothing at all, not even the separating whitespace or the
            // name.
            if (stack.Any())
            {
                PrependWhitespaceIfNeeded(builder);

                // Join and write by name: {name} = {stack}
                var stackString = string.Join(Delimiter, stack);
                // With IdName "Job Id" and stack A, B the output is "Job Id = A B"; with an empty
                // IdName it is just "A B".
                builder.Append(string.IsNullOrEmpty(IdName) ? stackString : string.Format(logEvent.FormatProvider, "{0} = {1}", IdName, stackString));
            }
        }

        /// <summary>
        ///     Prepends still not added whitespace (if any)
        /// </summary>
        /// <param name="builder"><see cref="StringBuilder" /> to append the rendered data to.</param>
        private static void PrependWhitespaceIfNeeded(StringBuilder builder)
        {
            // Prepend whitespace (when needed)
            if (builder.Length > 0)
            {
                // Only the last character matters, so renderers placed after "(" or a space stay
                // unspaced.
                var lastChar = builder[builder.Length - 1];

                if (lastChar != '(' && lastChar != ' ')
                    builder.Append(" ");
            }
        }
    }
}
