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
        /// The store of this kind of cache.
        /// </summary>
        protected virtual Dictionary<string, object> Store
        {
            get { return cache; }
        }

        /// <summary>
        /// Stores the value under the key, replacing what was there.
        /// </summary>
        public void InsertToCache(string key, object value)
        {
            lock (Store)
            {
                Store[key] = value;
            }
        }

        /// <summary>
        /// The value stored under the key, or null when there is none.
        /// </summary>
        public object GetCache(string key)
        {
            lock (Store)
            {
                object value;
                Store.TryGetValue(key, out value);
                return value;
            }
        }

        public void Flush()
        {
            lock (Store)
            {
                Store.Clear();
            }
        }
    }

    /// <summary>
    /// The same store for the .zax reports, kept apart so a .zax file and a .dcx file can be open
    /// together.
    /// </summary>
    public class ZenithCacheZAX : ZenithCache
    {
        private static Dictionary<string, object> cache = new Dictionary<string, object>();

        protected override Dictionary<string, object> Store
        {
            get { return cache; }
        }
    }
}
