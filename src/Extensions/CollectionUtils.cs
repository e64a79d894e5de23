/*
 * Adds an IsEmpty check that treats a null list the same as one with no items.
 */
using System.Collections.Generic;

namespace FilePageNavigator.Extensions {
    static class CollectionUtils {
        public static bool IsEmpty<T>(this List<T> lst) {
            if(lst == null) return true;
            return lst.Count == 0;
        }
    }
}
