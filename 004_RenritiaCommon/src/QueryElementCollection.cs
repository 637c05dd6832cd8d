/*
 * Turns configuration entries that carry a name and a text attribute into Query objects and keeps
 * them in a collection keyed by the name. The configuration system calls CreateNewElement for each
 * entry it reads and GetElementKey to index it. Callers then find a query by its position or by
 * its name.
 */
using System.Configuration;
using System.Xml;

namespace Renritia.Common
{
    public class Query:ConfigurationElement
    {
        public Query()
        {
        }

        [ConfigurationProperty("name")]
        public string Name
        {
            get
            {
                return (string)base["name"];
            }
        }
        [ConfigurationProperty("text")]
        public string Text
        {
            get
            {
                return (string)base["text"];
            }
        }
    }
    [ConfigurationCollection(typeof(Query))]
    public class QueryElementCollection : ConfigurationElementCollection
    {
        public Query this[int index]
        {
            get
            {
                return (Query)BaseGet(index);
            }
        }
        /// <summary>
        /// Hides the base object indexer and looks the entry up by its name key; BaseGet returns
        /// null when no entry has that key.
        /// </summary>
        new public Query this[object name]
        {
            get
            {
                return (Query)BaseGet(name);
            }
        }
        protected override ConfigurationElement CreateNewElement()
        {
            return new Query();
        }
        /// <summary>
        /// This key is what the name indexer and Remove match against.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((Query)element).Name;
        }
        public void Add(Query element)
        {
            BaseAdd(element);
        }
        public void Remove(string key)
        {
            BaseRemove(key);
        }
        public void Clear()
        {
            BaseClear();
        }

        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            return base.OnDeserializeUnrecognizedElement(elementName, reader);
        }
    }
}
