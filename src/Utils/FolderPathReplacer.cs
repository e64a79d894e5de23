/*
 * Normalizes folder path strings. NeedToReplace reports whether the text ends in a backslash or
 * colon, or contains a run of two or more backslashes. Replace collapses each backslash run into
 * one, restoring the double backslash at the start of a share path. It then trims trailing
 * backslashes, adding one back to a bare drive, or adds a backslash after a bare drive and colon.
 * Both regexes are built on first use and cached for this instance.
 */
using AK.Utility;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace FilePageNavigator.Utils
{
    public class FolderPathReplacer : ITextReplacer
    {
        /// <summary>
        /// Read both regexes only through the properties below, which create them on first use and
        /// reuse them afterwards.
        /// </summary>
        private Regex _pathregex;
        private Regex _doubleAndMoreSlashregex;

        private Regex PathRegex
        {
            get
            {
                if (_pathregex == null)
                {
                    // With IgnorePatternWhitespace the space inside the lookahead is ignored. The
                    // pattern matches from a drive letter and colon, or a double backslash and a
                    // name, up to but not including the trailing run of backslashes: C:\dir\
                    // matches C:\dir, and C:\ matches C:.
                    _pathregex = new Regex(@"^(?:[a-zA-Z]{1}:|\\{2}[\w]+){1}(?:.+[^\\]+){0,}(?= \\{1,}$)"
                        , RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
                }

                return _pathregex;
            }
        }

        private Regex DoubleAndMoreSlashregex
        {
            get
            {
                if (_doubleAndMoreSlashregex == null)
                {
                    _doubleAndMoreSlashregex = new Regex(@"\\{2,}"
                        , RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
                }

                return _doubleAndMoreSlashregex;
            }
        }

        public bool NeedToReplace(string replaceable)
        {
            // Null or empty input needs no change, so callers that check first never pass it to
            // Replace.
            if (replaceable == null || replaceable.Length == 0)
            {
                return false;
            }
            else
            {
                return EndPathNeedsToReplace(replaceable) || DoubleAndMoreSlashregex.IsMatch(replaceable);
            }
        }

        private static bool EndPathNeedsToReplace(string replaceable)
        {
            // A trailing colon marks a possible bare drive such as C:.
            return replaceable.EndsWith(@"\") || replaceable.EndsWith(":");
        }

        /// <summary>
        /// Expects input for which NeedToReplace returned true. An empty string fails when the last
        /// character is read, and any other ending without doubled backslashes reaches the default
        /// branch.
        /// </summary>
        public string Replace(string replaceable)
        {
            if (DoubleAndMoreSlashregex.IsMatch(replaceable))
            {
                // Captured before collapsing, because the collapse turns the leading double
                // backslash into one: \\\\srv\\a\ becomes \srv\a\ and then \\srv\a\.
                bool share = replaceable.StartsWith(@"\\");
                replaceable = this.DoubleAndMoreSlashregex.Replace(replaceable, @"\");

                if (share)
                {
                    replaceable = @"\" + replaceable;
                }

                // A collapsed path that ends in neither a backslash nor a colon is finished; the
                // rest fall through to the trailing handling below.
                if (!EndPathNeedsToReplace(replaceable))
                {
                    return replaceable;
                }
            }
            char last = replaceable[replaceable.Length - 1];
            string result = null;

            switch (last.ToString())
            {
                case @"\":
                    // Text that starts with neither a drive nor a double backslash cannot match,
                    // so it is returned with its trailing backslash kept.
                    if (!this.PathRegex.IsMatch(replaceable))
                    {
                        return replaceable;
                    }
                    result = this.PathRegex.Match(replaceable).Value;

                    // The match drops every trailing backslash, so a bare drive such as C: gets
                    // exactly one back to stay a root.
                    if (IsDrive(result)) { result += @"\"; }
                    break;
                case ":":
                    if (IsDrive(replaceable))
                    {
                        result = replaceable + @"\";
                    }
                    break;
                default:
                    // Reached only when the text ends in neither a backslash nor a colon and had
                    // no doubled backslashes.
                    throw new NotSupportedException();
            }

            return result;
        }

        private static bool IsDrive(string replaceable)
        {
            // Checks only the length and that the first character is a letter; the second
            // character is not examined.
            return replaceable.Length == 2 && char.IsLetter(replaceable.Take(1).SingleOrDefault());
        }
    }
}
