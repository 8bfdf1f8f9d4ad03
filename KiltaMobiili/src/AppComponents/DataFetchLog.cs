using System;
using System.Collections.Generic;

namespace KiltaMobiili.AppComponents
{
    /// <summary>
    /// Records the last fetch time per key with local DateTime.Now, so ages can be off across clock
    /// or time-zone changes. Keys use ordinal, case-sensitive comparison, and a null key throws.
    /// </summary>
    public class DataFetchLog
    {
        Dictionary<string, DateTime> logData = new Dictionary<string, DateTime>();
        public DataFetchLog() { }

        public void SetDataFetched(string key)
        {
            // Overwrites any earlier time, so only the latest fetch is kept.
            logData[key] = DateTime.Now;
        }

        /// <returns>
        /// Age of the data or null if the data has never been fetched.
        /// </returns>
        public TimeSpan? GetDataAge(string key)
        {
            if (!logData.ContainsKey(key))
            {
                return null;
            }

            // Can be negative if the system clock has been moved back since the fetch.
            return DateTime.Now - logData[key];
        }

        /// <returns>
        /// Age of the data in minutes or null if the data has never been fetched.
        /// </returns>
        public double? GetDataAgeInMinutes(string key)
        {
            var dataAge = GetDataAge(key);

            if (!dataAge.HasValue)
            {
                return null;
            }

            // Fractional minutes, e.g. 90 seconds gives 1.5.
            return dataAge.Value.TotalMinutes;
        }

        /// <summary>
        /// True once SetDataFetched has been called for the key, however old that fetch is.
        /// </summary>
        public bool IsDataFetched(string key)
        {
            if (logData.ContainsKey(key))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
