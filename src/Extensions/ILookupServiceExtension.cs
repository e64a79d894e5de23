/*
 * Deletes one item from a lookup service and saves only when the deletion count matches the
 * expected total.
 */
using AK.Data;
using AK.Utility;
using System;

namespace FilePageNavigator.Extensions {
    static class ILookupServiceExtension {
        /// <summary>
        /// If Delete's result differs from allDelCount, it returns (false, null) without saving. A
        /// save exception is returned in Item2 instead of being thrown.
        /// </summary>
        public static Tuple<bool, Exception> DelAndSave<T, V>(this ILookupService<T, V> service, V tfv, int allDelCount) where T : class where V : T , ISelectable {
            var del = service.Delete(tfv);
            if(del == allDelCount) {
                try {
                    service.SaveChanges();
                    return new Tuple<bool, Exception>(true, null);
                } catch(Exception ex) {
                    return new Tuple<bool, Exception>(false, ex);
                }
            }

            return new Tuple<bool, Exception>(false, null);
        }

    }

}
