/*
 * Adds a lazy sequence operator that yields elements up to and including the first one matching
 * the predicate.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public static class TakeExtension
{
    public static IEnumerable<T> TakeUntilIncluding<T>(this IEnumerable<T> list, Func<T, bool> predicate)
    {
        foreach (T el in list)
        {
            // Yielding before testing is what includes the matching element: for 1, 2, 3, 4 with x
            // >= 2 the output is 1, 2.
            yield return el;
            if (predicate(el))
            {
                break;
            }
        }
    }

}
