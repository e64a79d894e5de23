/*
 * Builds a target file name from a source name, either by wrapping the base name with a prefix and
 * postfix or by replacing text in it. An empty renamer returns the source unchanged.
 */
using System.IO;
using FilePageNavigator.Utils;

namespace FilePageNavigator.Operations
{
    public class PrefixPostfixOneFileRenamer : IOneFileRenamer
    {
        public string Prefix { get; private set; }
        public string Postfix { get; private set; }

        public PrefixPostfixOneFileRenamer(string prefix, string postfix)
        {
            Prefix = prefix;
            Postfix = postfix;
        }

        public string GetTargetFileName(string sourceFileName)
        {
            if (IsEmpty)
                return sourceFileName;
            // Directory parts are dropped: with prefix "a_" and postfix "_b", docs\report.txt
            // becomes a_report_b.txt.
            return Prefix + Path.GetFileNameWithoutExtension(sourceFileName) + Postfix + Path.GetExtension(sourceFileName);
        }

        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(Prefix) && string.IsNullOrEmpty(Postfix);
            }
        }

        public string Name
        {
            get
            {
                return "добавлено в начале/конце файла";
            }
        }
    }

    public class ReplaceOneFileRenamer : IOneFileRenamer
    {
        public string From { get; private set; }
        public string To { get; private set; }

        public ReplaceOneFileRenamer(string from, string to)
        {
            From = from;
            To = to;
        }

        public string GetTargetFileName(string sourceFileName)
        {
            if (IsEmpty)
                return sourceFileName;
            // Replacement touches only the name without extension and is case-sensitive: From
            // "old" and To "new" turn old_old.txt into new_new.txt.
            return Path.GetFileNameWithoutExtension(sourceFileName).Replace(From, To) + Path.GetExtension(sourceFileName);
        }

        public bool IsEmpty
        {
            get
            {
                // Only From is checked, because string.Replace throws on a null or empty search
                // string; a null To simply removes each match.
                return string.IsNullOrEmpty(From);
            }
        }

        public string Name
        {
            get
            {
                return "заменено";
            }
        }
    }

    public class TestPrefixPostfixOneFileRenamer : PrefixPostfixOneFileRenamer
    {
        /// <summary>
        /// With no prefix and the postfix "test", a.txt becomes atest.txt.
        /// </summary>
        public TestPrefixPostfixOneFileRenamer() : base(null, "test")
        {
        }
    }
}
