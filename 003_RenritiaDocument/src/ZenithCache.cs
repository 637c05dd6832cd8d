using System.Collections.Generic;

namespace Renritia.Document
{
    /// <summary>
    /// Process-wide store of report results kept while a data file is open, so a query is run once
    /// per file. Every instance shares the same store; Flush empties it before the next file.
    /// </summary>
    public class ZenithCache
    {
        private static Dictionary<string, object> cache = new Dictionary<string, object>();

        /// <summary>
        /// Stores the value under the key, replacing what was there.
        /// </summary>
        public void InsertToCache(string key, object value)
        {
            lock (cache)
            {
                cache[key] = value;
            }
        }

        /// <summary>
        /// The value stored under the key, or null when there is none.
        /// </summary>
        public object GetCache(string key)
        {
            lock (cache)
            {
                object value;
                cache.TryGetValue(key, out value);
                return value;
            }
        }

        public void Flush()
        {
            lock (cache)
            {
                cache.Clear();
            }
        }
    }

    /// <summary>
    /// The same store for the .zax reports, kept apart so a .zax file and a .dcx file can be open
    /// together.
    /// </summary>
    public class ZenithCacheZAX
    {
        private static Dictionary<string, object> cache = new Dictionary<string, object>();

        public void InsertToCache(string key, object value)
        {
            lock (cache)
            {
                cache[key] = value;
            }
        }

        public object GetCache(string key)
        {
            lock (cache)
            {
                object value;
                cache.TryGetValue(key, out value);
                return value;
            }
        }

        public void Flush()
        {
            lock (cache)
            {
                cache.Clear();
            }
        }
    }
}
