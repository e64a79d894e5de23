/*
 * Contract to reinitialize, or to edit an object given its initial and current states and an edit
 * type.
 */
namespace FilePageNavigator
{
    public interface IReInitializer
    {
        void ReInitialize();
        void EditObject(object iniObj, object curObj, ucContainer.EditType et);
    }
}
