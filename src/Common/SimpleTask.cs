namespace FilePageNavigator.Common
{
    /// <summary>
    /// One line of text for a grid: the grid shows it as its Name column.
    /// </summary>
    public class SimpleTask
    {
        public SimpleTask(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
