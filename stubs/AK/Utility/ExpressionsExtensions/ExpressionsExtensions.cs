// Replacement for the maker's AK library (not available): written from its callers in FilePageNavigator.
using System;
using System.Linq.Expressions;

namespace AK.Utility.ExpressionsExtensions
{
    public static class ExpressionsExtensions
    {
        /// <summary>
        /// A predicate that holds when both hold; the second is evaluated only when the first holds.
        /// </summary>
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            var body = Expression.AndAlso(first.Body, Expression.Invoke(second, first.Parameters));
            return Expression.Lambda<Func<T, bool>>(body, first.Parameters);
        }
    }
}
