// Stand-in for System.Management (Windows Management Instrumentation), written from its callers in
// 001, 002 and 007. WMI is a Windows host service; here the devices of the PC are the ones that the
// user describes in the device file Devices.xml beside the program, read at each look-up. Each
// element of the file is an instance of the WMI class it is named after (names compared without
// case), its attributes are the instance's properties, and an element nested in another is related
// to it (GetRelated). A class that the file doesn't list has no instances; with no file there are
// none. Win32_ComputerSystem is the one class not read from the file: it is this machine, with its
// own name and domain name, and it is not part of a Windows domain.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    /// <summary>A query for the instances of one class: a class name or "Select ... From class".</summary>
    public class SelectQuery
    {
        internal readonly string ClassName;
        internal readonly string[] SelectedProperties;

        public SelectQuery(string queryOrClassName)
        {
            Match query = Regex.Match(queryOrClassName, @"^\s*select\s+(.+?)\s+from\s+(\w+)", RegexOptions.IgnoreCase);
            if (!query.Success)
            {
                ClassName = queryOrClassName.Trim();
                return;
            }
            ClassName = query.Groups[2].Value;
            if (query.Groups[1].Value.Trim() != "*")
            {
                SelectedProperties = query.Groups[1].Value.Split(',').Select(name => name.Trim()).ToArray();
            }
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly SelectQuery query;

        public ManagementObjectSearcher(string queryString) : this(new SelectQuery(queryString))
        {
        }

        /// <summary>The scope is the namespace; every class here is in root\CIMV2.</summary>
        public ManagementObjectSearcher(string scope, string queryString) : this(new SelectQuery(queryString))
        {
        }

        public ManagementObjectSearcher(SelectQuery query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            return ManagementObject.Instances(query.ClassName, query.SelectedProperties);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        /// <summary>The file beside the program that lists the devices.</summary>
        internal static string DeviceFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices.xml"); }
        }

        private readonly XElement element;
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(XElement element, Dictionary<string, object> properties)
        {
            this.element = element;
            this.properties = properties;
        }

        /// <summary>The value of the property, or null where the instance gives none.</summary>
        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
        }

        public object GetPropertyValue(string propertyName)
        {
            object value;
            properties.TryGetValue(propertyName, out value);
            return value;
        }

        /// <summary>The instances of the class nested in this one's element, or holding it.</summary>
        public ManagementObjectCollection GetRelated(string relatedClass)
        {
            List<ManagementObject> related = new List<ManagementObject>();
            if (element != null)
            {
                foreach (XElement other in element.Elements().Concat(element.Parent != null ? new[] { element.Parent } : new XElement[0]))
                {
                    if (IsOfClass(other, relatedClass))
                    {
                        related.Add(FromElement(other, null));
                    }
                }
            }
            return new ManagementObjectCollection(related);
        }

        public void Dispose()
        {
        }

        internal static ManagementObjectCollection Instances(string className, string[] selectedProperties)
        {
            List<ManagementObject> instances = new List<ManagementObject>();
            if (string.Equals(className, "Win32_ComputerSystem", StringComparison.OrdinalIgnoreCase))
            {
                instances.Add(ThisComputer());
            }
            else if (File.Exists(DeviceFile))
            {
                foreach (XElement instance in XDocument.Load(DeviceFile).Root.DescendantsAndSelf())
                {
                    if (IsOfClass(instance, className))
                    {
                        instances.Add(FromElement(instance, selectedProperties));
                    }
                }
            }
            return new ManagementObjectCollection(instances);
        }

        private static bool IsOfClass(XElement element, string className)
        {
            return string.Equals(element.Name.LocalName, className, StringComparison.OrdinalIgnoreCase);
        }

        private static ManagementObject FromElement(XElement element, string[] selectedProperties)
        {
            Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (XAttribute attribute in element.Attributes())
            {
                if (selectedProperties == null || selectedProperties.Contains(attribute.Name.LocalName, StringComparer.OrdinalIgnoreCase))
                {
                    properties[attribute.Name.LocalName] = attribute.Value;
                }
            }
            return new ManagementObject(element, properties);
        }

        /// <summary>This machine: its name and domain name; no Windows domain has it as a member.</summary>
        private static ManagementObject ThisComputer()
        {
            Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            properties["Name"] = Environment.MachineName;
            properties["Domain"] = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            properties["PartOfDomain"] = false;
            return new ManagementObject(null, properties);
        }
    }

    public class ManagementClass : ManagementObject
    {
        private readonly string className;

        public ManagementClass(string path) : base(null, new Dictionary<string, object>())
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            return Instances(className, null);
        }
    }
}
