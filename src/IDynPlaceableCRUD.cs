/*
 * Adds argumentless add, edit and delete commands to a grid-and-control pair.
 */
namespace FilePageNavigator
{
    public interface IDynPlaceableCRUD : IDynPlaceable
    {
        void Add();
        void Edit();
        void Delete();
    }
}
