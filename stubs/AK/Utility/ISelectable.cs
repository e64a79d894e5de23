// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
namespace AK.Utility
{
    /// <summary>
    /// An item that a grid can tick.
    /// </summary>
    public interface ISelectable
    {
        bool Checked { get; set; }
    }
}
