// Stand-in for Mono's console line editor (Mono.Terminal, which no registry serves): reads one line after the prompt, through the terminal's own line editing.
using System;

namespace Mono.Terminal
{
    public class LineEditor
    {
        public LineEditor(string name, int histsize)
        {
        }

        /// <summary>
        /// Writes the prompt and the initial text, and returns the line typed (null at the end of
        /// the input).
        /// </summary>
        public string Edit(string prompt, string initial)
        {
            Console.Write(prompt + initial);
            var line = Console.ReadLine();
            return line == null ? null : initial + line;
        }
    }
}
