/*
 * Contract to test whether a string needs replacing and to produce its replacement.
 */
namespace FilePageNavigator.Utils
{
    public interface ITextReplacer
    {
        bool NeedToReplace(string replaceable);
        string Replace(string replaceable);
    }
}
