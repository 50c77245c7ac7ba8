namespace Replay.Common.Implementation.Utilities
{
    public interface IBootLoaderConfig
    {
        /// <summary>
        /// Replaces a parameter at start of a line
        /// </summary>
        /// <param name="startingPattern">the pattern to search for</param>
        /// <param name="newValue">the parameter to write to the boot loader config</param>
        bool ReplaceByPattern(string startingPattern, string newValue);

        /// <summary>
        /// Removes a parameter from the start of a line
        /// </summary>
        /// <param name="startingPattern">the pattern to search for</param>
        bool RemoveByPattern(string startingPattern);

        /// <summary>
        /// Replace the value behind matched value.
        /// ie: replace '/dev/sda1' after 'root=' with '/dev/sdb1'
        /// </summary>

        void ReplaceValueMatchingAnother(uint matchNum, string matchPattern, uint replaceNum, string replaceStr);

        /// <summary>
        /// Runs a regular expression against the boot loader config
        /// </summary>
        /// <param name="findExpression">The regular expression to search for</param>
        /// <param name="replace">The string to replace each regular expression occurence with</param>
        bool ReplaceByRegEx(
            string findExpression,
            string replace);

        /// <summary>
        /// Saves the changes to the boot loader config
        /// </summary>
        void SaveChanges();
    }

}
