// Stand-in for Microsoft Enterprise Library Logging (Microsoft.Practices.EnterpriseLibrary.Logging),
// which the package registry does not serve. Only what the program calls: LogEntry, Logger.Write.
//
// As in that library, Logger.Write hands each entry to the listeners that the program's config
// file names for the entry's categories. An entry with no category goes to the default category.
//
// Config shape (declare the section in App.config's "sections: logging" block):
//
//   <section name="loggingConfiguration"
//            type="Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings, Microsoft.Practices.EnterpriseLibrary.Logging" />
//
//   <loggingConfiguration defaultCategory="General">
//     <listeners>
//       <add name="Audit Listener" type="Some.Namespace.AuditListener, Some.Assembly" />
//     </listeners>
//     <categorySources>
//       <add name="Audit">
//         <listeners>
//           <add name="Audit Listener" />
//         </listeners>
//       </add>
//     </categorySources>
//   </loggingConfiguration>
//
// A listener is a public class with a public parameterless constructor deriving from
// Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners.CustomTraceListener, whose one
// method Write(LogEntry) receives each entry. One instance per listener name is made on first use.
// Without the section, or for a category that no categorySource names, entries go nowhere.

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// One message to log, with the categories that decide where it goes.
    /// </summary>
    public class LogEntry
    {
        private ICollection<string> categories = new List<string>();

        public LogEntry()
        {
            Title = string.Empty;
            Message = string.Empty;
            Severity = TraceEventType.Information;
            TimeStamp = DateTime.UtcNow;
        }

        public LogEntry(object message, ICollection<string> categories)
            : this()
        {
            Message = message == null ? string.Empty : message.ToString();
            this.categories = categories ?? new List<string>();
        }

        public string Message { get; set; }

        public string Title { get; set; }

        public TraceEventType Severity { get; set; }

        public DateTime TimeStamp { get; set; }

        public ICollection<string> Categories
        {
            get { return categories; }
            set { categories = value ?? new List<string>(); }
        }

        public override string ToString()
        {
            return Message;
        }
    }

    /// <summary>
    /// Writes entries to the listeners that the config file names for their categories.
    /// </summary>
    public static class Logger
    {
        private static readonly object syncRoot = new object();
        private static LoggingSettings settings;
        private static readonly Dictionary<string, CustomTraceListener> listeners = new Dictionary<string, CustomTraceListener>();

        public static void Write(object message)
        {
            Write(message, new List<string>());
        }

        public static void Write(object message, string category)
        {
            Write(message, new List<string> { category });
        }

        public static void Write(object message, ICollection<string> categories)
        {
            LogEntry entry = message as LogEntry;
            if (entry == null)
            {
                entry = new LogEntry(message, categories);
            }
            Write(entry);
        }

        public static void Write(LogEntry log)
        {
            lock (syncRoot)
            {
                if (settings == null)
                {
                    settings = (ConfigurationManager.GetSection(LoggingSettings.SectionName) as LoggingSettings) ?? new LoggingSettings();
                }

                List<string> categories = new List<string>(log.Categories);
                if (categories.Count == 0 && !string.IsNullOrEmpty(settings.DefaultCategory))
                {
                    categories.Add(settings.DefaultCategory);
                }

                // Each listener gets the entry once, even when several of its categories name it.
                List<string> written = new List<string>();
                foreach (string category in categories)
                {
                    List<string> names;
                    if (!settings.CategorySources.TryGetValue(category, out names))
                    {
                        continue;
                    }
                    foreach (string name in names)
                    {
                        if (written.Contains(name))
                        {
                            continue;
                        }
                        written.Add(name);
                        GetListener(name).Write(log);
                    }
                }
            }
        }

        /// <summary>
        /// Forgets the settings and listeners read so far, so the next write reads the config again.
        /// </summary>
        public static void Reset()
        {
            lock (syncRoot)
            {
                settings = null;
                listeners.Clear();
            }
        }

        private static CustomTraceListener GetListener(string name)
        {
            CustomTraceListener listener;
            if (!listeners.TryGetValue(name, out listener))
            {
                string typeName;
                if (!settings.Listeners.TryGetValue(name, out typeName))
                {
                    throw new ConfigurationErrorsException("The logging listener '" + name + "' is not declared in loggingConfiguration/listeners.");
                }
                Type type = Type.GetType(typeName, true);
                listener = (CustomTraceListener)Activator.CreateInstance(type);
                listeners.Add(name, listener);
            }
            return listener;
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
    /// <summary>
    /// Base of the listeners that the config file names.
    /// </summary>
    public abstract class CustomTraceListener
    {
        /// <summary>
        /// Receives one entry written to a category that names this listener.
        /// </summary>
        public abstract void Write(LogEntry entry);
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    /// <summary>
    /// The loggingConfiguration section: listener names with their types, and for each category
    /// the names of its listeners.
    /// </summary>
    public class LoggingSettings : IConfigurationSectionHandler
    {
        public const string SectionName = "loggingConfiguration";

        public LoggingSettings()
        {
            Listeners = new Dictionary<string, string>();
            CategorySources = new Dictionary<string, List<string>>();
        }

        public string DefaultCategory { get; set; }

        public Dictionary<string, string> Listeners { get; private set; }

        public Dictionary<string, List<string>> CategorySources { get; private set; }

        public object Create(object parent, object configContext, XmlNode section)
        {
            LoggingSettings result = new LoggingSettings();
            XmlAttribute defaultCategory = section.Attributes["defaultCategory"];
            result.DefaultCategory = defaultCategory == null ? null : defaultCategory.Value;

            foreach (XmlNode node in section.SelectNodes("listeners/add"))
            {
                result.Listeners[Attribute(node, "name")] = Attribute(node, "type");
            }
            foreach (XmlNode node in section.SelectNodes("categorySources/add"))
            {
                List<string> names = new List<string>();
                foreach (XmlNode listener in node.SelectNodes("listeners/add"))
                {
                    names.Add(Attribute(listener, "name"));
                }
                result.CategorySources[Attribute(node, "name")] = names;
            }
            return result;
        }

        private static string Attribute(XmlNode node, string name)
        {
            XmlAttribute attribute = node.Attributes[name];
            if (attribute == null)
            {
                throw new ConfigurationErrorsException("loggingConfiguration: '" + name + "' missing.", node);
            }
            return attribute.Value;
        }
    }
}
