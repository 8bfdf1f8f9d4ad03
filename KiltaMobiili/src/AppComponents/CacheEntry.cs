/*
 * Pairs an arbitrary stored object with the time it was created.
 */
using System;

namespace KiltaMobiili.AppComponents
{
    public class CacheEntry
    {
        public CacheEntry()
        {
        }

        public DateTime Created { get; set; }
        public object Data { get; set; }
    }
}
