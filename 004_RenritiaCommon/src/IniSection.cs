using System;
using System.Collections.Generic;

namespace Renritia.Common
{
    /// <summary>
    /// This class is dictionary class for storing the keys and values of an INI file section.
    /// </summary>
    public class IniSection : Dictionary<String, String>
    {
        /// <summary>
        /// This function is storing indexof '=' to check in the given line
        /// for the key name and adds the key along with the value after it.
        /// </summary>
        /// <InputParameter>Line</InputParameter>
        public new void Add(String line)
        {
            // Empty lines and lines without '=' are silently ignored.
            if (line.Length != 0)
            {
                // The split is at the first '='. For example, "a=b=c" stores key "a" with value
                // "b=c".
                int i = line.IndexOf('=');
                if (i != -1)
                {
                    // This calls the base Dictionary Add, so a duplicate key throws
                    // ArgumentException.
                    this.Add(line.Substring(0, i), line.Substring(i + 1, line.Length - i - 1));
                }
            }
        }

        /// <summary>
        /// This function returns the "key=value" line for the given key.
        /// </summary>
        /// <InputParameter>Key</InputParameter>
        public String ToString(string key)
        {
            return key + "=" + this[key];
        }

        /// <summary>
        /// This function returns array of string containing keys.
        /// </summary>
        public String[] GetKeys()
        {
            String[] arrKeys = new String[Count];
            // The int counter covers every key in the section.
            int _Count = 0;
            foreach (KeyValuePair<string, string> x in this)
            {
                arrKeys[_Count] = x.Key;
                _Count++;
            }
            return arrKeys;
        }

        /// <summary>
        /// This function checks whether the given key
        /// exists or not.
        /// </summary>
        public Boolean HasKey(string key)
        {
            // This is a linear, case-sensitive scan that gives the same result as ContainsKey with
            // the default comparer.
            foreach (KeyValuePair<string, string> x in this)
                if (x.Key == key)
                {
                    return true;
                }
            return false;
        }
    }
}
