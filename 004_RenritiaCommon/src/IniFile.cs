using System;
using System.Collections.Generic;
using System.IO;

namespace Renritia.Common
{
    /// <summary>
    /// An INI file held in memory as its sections, each an IniSection of keys and values, by
    /// section name. Load reads the file on the path given at construction; Save writes it back.
    /// </summary>
    public class IniFile : Dictionary<String, IniSection>
    {
        private string fileName;

        /// <summary>
        /// The file is not read here; call Load.
        /// </summary>
        /// <InputParameter>FileName</InputParameter>
        public IniFile(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// The path of the file.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
        }

        /// <summary>
        /// This function adds an empty section of the given name.
        /// </summary>
        /// <InputParameter>SectionName</InputParameter>
        public void Add(String sectionName)
        {
            this.Add(sectionName, new IniSection());
        }

        /// <summary>
        /// This function checks whether the file exists on disk.
        /// </summary>
        public Boolean Exists()
        {
            return File.Exists(fileName);
        }

        /// <summary>
        /// This function reads the file: "[name]" lines open a section, and the lines after it
        /// are its "key=value" lines. Lines before the first section and ";" comments are skipped.
        /// </summary>
        public void Load()
        {
            IniSection section = null;
            foreach (String fileLine in File.ReadAllLines(fileName))
            {
                String line = fileLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = new IniSection();
                    this[line.Substring(1, line.Length - 2)] = section;
                }
                else if (section != null && !line.StartsWith(";"))
                {
                    section.Add(line);
                }
            }
        }

        /// <summary>
        /// This function writes every section with its "key=value" lines to the file.
        /// </summary>
        public void Save()
        {
            using (StreamWriter writer = new StreamWriter(fileName, false))
            {
                foreach (KeyValuePair<String, IniSection> section in this)
                {
                    writer.WriteLine("[" + section.Key + "]");
                    foreach (String key in section.Value.GetKeys())
                    {
                        writer.WriteLine(section.Value.ToString(key));
                    }
                    writer.WriteLine();
                }
            }
        }
    }
}
