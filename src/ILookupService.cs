/*
 * Declares a generic lookup service contract and a provider that loads, saves and resets file
 * statistics.
 */
namespace FilePageNavigator
{
    using System.Collections.Generic;

    using AK.Data;
    using AK.Utility;

    /// <summary>
    /// V must derive from T and implement ISelectable, so every view in Store is also a T.
    /// </summary>
    public interface ILookupService<T, V> : IServiceCrOneUpdOneDelMany<T>
        where T : class
        where V : T, ISelectable
    {
        int Delete(V item);

        IList<V> Store { get; }
    }

    public interface IStatProvider
    {
        System.Threading.Tasks.Task<List<FileStatView>> GetStatSourceAsync();
        void SaveAll(List<FileStatView> statSource);
        void ResetSource();
    }
}
