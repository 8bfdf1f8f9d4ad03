/*
 * List that hands out its items in round-robin order, wrapping to the first item after the last.
 * With items A and B, calls return A, B, A. On an empty list the index resets to 0 and indexing
 * throws.
 */
using System.Collections.Generic;

namespace KiltaMobiili.AppComponents
{
    public class LoopingList<T>
        : List<T>
    {
        int currentIndex = -1;

        public LoopingList()
        {
        }

        public LoopingList(IEnumerable<T> items)
            : this()
        {
            AddRange(items);
        }

        public T GetNextItem()
        {
            currentIndex++;

            if (currentIndex >= Count)
            {
                currentIndex = 0;
            }

            return this[currentIndex];
        }
    }
}
