using UnityEngine;
using System.Collections.Generic;

public static class ListHelper
{
    /// <summary>
    /// A random item of the list; the default value when the list is empty.
    /// </summary>
    public static T DrawFromAtRandom<T>(this List<T> list)
    {
        if (list.Count == 0)
            return default(T);
        return list[Random.Range(0, list.Count)];
    }
}
