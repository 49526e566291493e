/*
 * Shuffles the list in place with one Fisher–Yates pass from the end, then returns the same list.
 */
using System;
using System.Collections.Generic;

namespace CardPlay.Model.Primitives
{
    public static class ExtensionsToIList
    {
        public static IList<T> Shuffle<T>(this IList<T> list, Func<int,int> next)
        {
            for ( var n = list.Count - 1 ; n > 0 ; --n )
            {
                // The value next(n) returns picks which position from 0 to n is swapped into slot
                // n. The loop stops before n = 0, since one element has nothing to swap with.
                var k = next(n);
                var value = list[n];
                list[n] = list[k];
                list[k] = value;
            }
            return list;
        }
    }
}
