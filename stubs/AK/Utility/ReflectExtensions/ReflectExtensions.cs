// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
namespace AK.Utility.ReflectExtensions
{
    public static class ReflectExtensions
    {
        /// <summary>
        /// Sets the named property of the object to the value it has in the source.
        /// </summary>
        public static void CopyPropertyFrom(this object target, object source, string propertyName)
        {
            var property = target.GetType().GetProperty(propertyName);
            property.SetValue(target, property.GetValue(source));
        }
    }
}
