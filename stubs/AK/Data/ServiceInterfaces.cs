// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System.Collections.Generic;

namespace AK.Data
{
    public interface IRepositoryBase<T>
    {
        IEnumerable<T> GetAll();
    }

    public interface IServiceBase<T>
    {
        void SaveChanges();
    }

    /// <summary>
    /// A service that adds and updates one item and deletes many.
    /// </summary>
    public interface IServiceCrOneUpdOneDelMany<T> : IRepositoryBase<T>, IServiceBase<T>
    {
        void Add(T item);
        void Update(T item);
        void Delete(IEnumerable<T> items);
    }
}
