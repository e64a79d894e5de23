namespace FilePageNavigator
{
    /// <summary>
    /// The measure that property converters, such as SizeTypeConverter, report they convert to.
    /// </summary>
    public class PropertyMeasure
    {
    }
}
