// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
namespace AK.WinForms.Utility.Sort
{
    /// <summary>
    /// How a sortable list compares text.
    /// </summary>
    public enum StringSortType
    {
        /// <summary>Text that holds numbers compares as numbers, other text by culture.</summary>
        NumberString,
        /// <summary>Natural order, as Explorer sorts names: "file2" before "file10".</summary>
        Windows,
        OrdinalIgnoreCase
    }
}
