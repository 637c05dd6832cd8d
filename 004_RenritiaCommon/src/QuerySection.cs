/*
 * Reads the QuerySection of the executable's configuration file and returns a query's text by
 * name. The section is loaded on the first call, kept in a static field and reused for every later
 * call.
 */
using System.Configuration;
using System.Xml;

namespace Renritia.Common
{
    public class QuerySection : ConfigurationSection
    {
        private static QuerySection section;
        [ConfigurationProperty("Queries", IsDefaultCollection = true)]
        public QueryElementCollection Queries
        {
            get
            {
                return (QueryElementCollection)base["Queries"];
            }
        }
        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            return base.OnDeserializeUnrecognizedElement(elementName, reader);
        }
        public static string ReadQueryString(string queryString)
        {
            if (section == null)
            {
                section = (QuerySection)System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None)
                                             .GetSection("QuerySection");
            }
            // An unknown name makes the indexer return null, so reading Text throws
            // NullReferenceException; a file without the section does the same.
            return section.Queries[queryString].Text.ToString();
        }

    }
}
