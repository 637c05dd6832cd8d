/*
 * Maps Windows Forms controls to topics in a compiled HTML help file and opens the help viewer at
 * the best match. On each request, ShowContextHelp reloads an XML mapping file from the
 * application folder into two shared static tables. One table is keyed by control text taken from
 * resources, the other by dotted control-name paths. Lookup first tries the text table while
 * walking up the parent chain, then the name table from the full path down to shorter prefixes,
 * and finally opens the help file with no topic. Other helpers write a mapping file in the same
 * XML shape and open the viewer at its search, contents and index pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Specialized;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    /// <summary>
    /// Holds one context ID and help topic path pair; it has no behavior beyond its constructor.
    /// </summary>
    public class ContextIDHTMLPathMap
    {
        public string ContextID;
        public string HTMLPath;

        public ContextIDHTMLPathMap(string ID, string Path)
        {
            ContextID = ID;
            HTMLPath = Path;
        }
    }

    public static class HelpUtility
    {
        //attribute names for help mapping file
        private const string mc_sMAPPING_FILE_NAME = "HelpContextMapping.Config";
        /// <summary>
        /// The mapping file is an IDMap root holding ContextID elements, each with ID and HTMLPath
        /// attributes; ReadMappingFile accepts ContextID elements at any depth, and SaveMappingFile
        /// writes this shape.
        /// </summary>
        private const string mc_sIDMAP_ELEMENT_NAME = "IDMap";
        private const string mc_sCONTEXTID_ELEMENT_NAME = "ContextID";
        private const string mc_sID_ATTRIBUTE_NAME = "ID";
        private const string mc_sHTMLPATH_ATTRIBUTE_NAME = "HTMLPath";

        //help file name
        private const string mc_sHELPFILE = "Zenith.chm";

        //mappings for Context and Controls
        static StringDictionary ms_sdContextPaths = new StringDictionary();
        /// <summary>
        /// Keyed by the resource text of ControlResource IDs and compared with the default
        /// case-sensitive comparer, whereas ms_sdContextPaths is a StringDictionary, whose keys are
        /// case-insensitive. ReadMappingFile refills both on every context help request.
        /// </summary>
        static Dictionary<string, string> ms_sdContextControlPaths = new Dictionary<string, string>();

        #region Static Methods

        /// <summary>
        /// Processes the help request based on the control to get the context help
        /// </summary>
        /// <param name="ctrContext"></param>
        public static void ProcessHelpRequest(Control ctrContext)
        {
            // Only Ctrl held on its own suppresses help; Ctrl together with Shift or Alt does not
            // equal Keys.Control, so help is still shown.
            if (Control.ModifierKeys == Keys.Control)
            {
                return;
            }

            ShowContextHelp(ctrContext);
        }

        /// <summary>
        /// Show CONTEXT help
        /// </summary>
        /// <param name="ctrContext"></param>
        public static void ShowContextHelp(Control ctrContext)
        {
            Control ctrlContext = ctrContext;
            //Read the mapping file
            ReadMappingFile();

            //GetNameByText method searches text of the context control up to the root and
            //looks up the matching property "Text" in the mappings,
            //because the Name path of a control is not always usable for lookup.

            if (GetNameByText(ctrlContext))
            {
                //Help has been already shown by GetNameByText method
                return;
            }
            // GetFullName never returns null, so the null check below always passes; a chain with
            // no names gives an empty string, which has no dot and ends the loop after one lookup.
            string currentContext = GetFullName(ctrlContext);
            string path = null;
            // Tries the full path, then drops the last segment on each pass:
            // "MainForm.panel1.btnOk", then "MainForm.panel1", then "MainForm". It stops at the
            // first mapped ID whose topic ShowHelp accepts.
            while (true)
            {
                if (currentContext != null)
                {
                    //Lookup the control HTML from the mapping file and try to show help
                    path = LookupHTMLHelpPathFromID(currentContext);
                    if ((path != null) && (ShowHelp(ctrContext, path)))
                    {
                        return;
                    }
                }

                if (currentContext.LastIndexOf(Convert.ToChar(".")) == -1)
                {
                    break;
                }
                currentContext = currentContext.Remove(currentContext.LastIndexOf(Convert.ToChar(".")));
            }

            // No mapping matched or could be shown, so the help file opens at its default page.
            ShowHelp(ctrContext, "");
        }

        /// <summary>
        /// Gets the control description for the control (which may be the parent) and displays help
        /// when the description exists in mappings
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        private static bool GetNameByText(Control ctrl)
        {
            if (ctrl == null)
            {
                return false;
            }

            string htmlHelpPath = null;
            string description = string.Empty;

            // Walk up the chain of controls until a mapping is found
            for (; ctrl != null; ctrl = ctrl.Parent)
            {
                // Controls without text are skipped, but the walk still continues to their
                // parents.
                if (!string.IsNullOrEmpty(ctrl.Text))
                {
                    // For a control that has a parent, the parent's text is looked up instead of
                    // its own; only the top-level control uses its own text. For example, a button
                    // inside a group box titled "Options" is looked up as "Options".
                    if (ctrl.Parent == null)
                    {
                        description = ctrl.Text;
                    }
                    else
                    {
                        description = ctrl.Parent.Text;
                    }

                    // Look for the text in the lookup map
                    htmlHelpPath = LookupHTMLHelpPathFromText(description);

                    // If the HTML Path isn't empty show the help
                    if ((htmlHelpPath != null) && ShowHelp(ctrl, htmlHelpPath))
                    {
                        return true;
                    }
                }
            }

            // No ancestor's text mapped to a topic that could be shown, so the caller falls back
            // to the name-based lookup.
            return false;
        }

        private static string LookupHTMLHelpPathFromText(string sContextText)
        {
            // Keys are the resource strings themselves, so a control's text must match one
            // exactly, including case.
            if (ContextControlPaths.ContainsKey(sContextText))
            {
                return (string)(ContextControlPaths[sContextText]);
            }
            else
            {
                return null;
            }
        }

        #endregion //Static Methods

        #region Private Properties

        static Dictionary<string, string> ContextControlPaths
        {
            get
            {
                return ms_sdContextControlPaths;
            }
        }

        static StringDictionary ContextPaths
        {
            get
            {
                return ms_sdContextPaths;
            }
        }

        static string MappingFilePath
        {
            get
            {
                // Both the mapping file and the help file are resolved next to the executable, not
                // against the working directory.
                return Path.Combine(Application.StartupPath, mc_sMAPPING_FILE_NAME);
            }
        }

        public static string HelpFilePath
        {
            get
            {
                return Path.Combine(Application.StartupPath, mc_sHELPFILE);
            }
        }

        #endregion //Private Properties

        #region Private Methods

        static string LookupHTMLHelpPathFromID(string sContextID)
        {
            if (ContextPaths.ContainsKey(sContextID))
            {
                return (string)(ContextPaths[sContextID]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns false only when Help.ShowHelp throws ArgumentException, which lets callers move
        /// on to the next candidate; other exceptions propagate. A null or empty topic opens the
        /// help file without navigating to a topic.
        /// </summary>
        static bool ShowHelp(Control ctlContext, string sHTMLHelp)
        {
            try
            {
                if (string.IsNullOrEmpty(sHTMLHelp))
                {
                    Help.ShowHelp(ctlContext, HelpFilePath);
                }
                else
                {
                    Help.ShowHelp(ctlContext, HelpFilePath, HelpNavigator.Topic, sHTMLHelp);
                }
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }

        static void ReadMappingFile()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Both tables are cleared before reading, so removed entries disappear. If the file is
            // missing, the tables stay empty and every request ends at the default help page.
            ms_sdContextControlPaths.Clear();
            ms_sdContextPaths.Clear();

            if (File.Exists(MappingFilePath))
            {
                try
                {
                    xmlDoc.Load(MappingFilePath);
                }
                catch
                {
                    // A load failure is shown to the user and rethrown, so ShowContextHelp stops
                    // without showing any help.
                    MessageBox.Show(String.Format("{1} '{0}'", MappingFilePath, MessageResource.Couldnotreadhelpmappingfile),
                        MessageResource.ContextHelpMadeEasy, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    throw;
                }

                XmlNodeList elements = xmlDoc.SelectNodes("//" + mc_sCONTEXTID_ELEMENT_NAME);
                foreach (XmlElement element in elements)
                {
                    string sID = element.GetAttribute(mc_sID_ATTRIBUTE_NAME);
                    string sHTMLPath = element.GetAttribute(mc_sHTMLPATH_ATTRIBUTE_NAME);

                    //only mappings with both an ID and a path are used
                    if (!String.IsNullOrEmpty(sID) && (!String.IsNullOrEmpty(sHTMLPath)))
                    {
                        // An ID containing "ControlResource" is mapped by resource text. For
                        // example, "ControlResource.btnSave" yields "btnSave" after the last dot,
                        // and that resource's string from ControlResource becomes the key. An ID
                        // with no dot uses the whole ID as the resource name, and entries whose
                        // resource is missing or empty are dropped.
                        if (sID.Contains("ControlResource"))
                        {
                            string strCtrlName = sID.Substring(sID.LastIndexOf('.') + 1);
                            string strCtrlText = ControlResource.ResourceManager.GetString(strCtrlName);
                            if (!string.IsNullOrEmpty(strCtrlName) && !string.IsNullOrEmpty(strCtrlText))
                            {
                                // Add throws ArgumentException when the key already exists, so two
                                // resources with the same text abort the read with that exception.
                                ms_sdContextControlPaths.Add(strCtrlText, sHTMLPath);
                            }
                        }
                        else
                        {
                            // A repeated ID likewise throws here; because StringDictionary ignores
                            // case, IDs that differ only in case also count as repeats.
                            ms_sdContextPaths.Add(sID, sHTMLPath);
                        }
                    }
                }// end for
            }//end if
        }

        /// <summary>
        /// Replaces the file at MappingFilePath with one ContextID element per entry under a new
        /// IDMap root. StringDictionary returns its keys in lowercase, so IDs are written that way.
        /// Write failures are shown to the user and rethrown.
        /// </summary>
        static void SaveMappingFile(StringDictionary sdMappings)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);

            // DocumentElement is still null here, so InsertBefore appends the declaration as the
            // first node, ahead of the root element added next.
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
            XmlElement xelIDMap = AddChildElementToNode(xmlDoc, xmlDoc, mc_sIDMAP_ELEMENT_NAME);
            foreach (DictionaryEntry map in sdMappings)
            {
                XmlElement xelContextID = AddChildElementToNode(xelIDMap, xmlDoc, mc_sCONTEXTID_ELEMENT_NAME);
                xelContextID.SetAttribute(mc_sID_ATTRIBUTE_NAME, map.Key as string);
                xelContextID.SetAttribute(mc_sHTMLPATH_ATTRIBUTE_NAME, map.Value as string);
            }

            try
            {
                xmlDoc.Save(MappingFilePath);
            }
            catch
            {
                MessageBox.Show(String.Format("{1} '{0}'", MappingFilePath, MessageResource.Couldnotwritehelpmappingfile),
                    MessageResource.ContextHelpMadeEasy, MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }

        /// <summary>
        /// Creates the element through the owning document and appends it as the last child of
        /// node, returning it so callers can add attributes or children.
        /// </summary>
        static XmlElement AddChildElementToNode(XmlNode node, XmlDocument doc, string elementName)
        {
            XmlElement xelNew = doc.CreateElement(elementName);
            node.AppendChild(xelNew);
            return xelNew;
        }

        /// <summary>
        /// Builds a root-first dotted path and skips controls whose Name is empty: a button btnOk
        /// in an unnamed panel on MainForm gives "MainForm.btnOk". Each name is prefixed along with
        /// a trailing dot, and the final dot is removed at the end.
        /// </summary>
        static string GetFullName(Control ctrl)
        {
            if (ctrl == null)
                return "";

            string sFullName = string.Empty;
            while (ctrl != null)
            {
                if (!String.IsNullOrEmpty(ctrl.Name))
                {
                    sFullName = ctrl.Name + "." + sFullName;
                }
                ctrl = ctrl.Parent;
            }

            if (!string.IsNullOrEmpty(sFullName))
            {
                sFullName = sFullName.Remove(sFullName.Length - 1);
            }
            return sFullName;
        }

        #endregion //Private Methods

        #region Methods to Show Help Menu
        /// <summary>
        /// Shows the help search
        /// </summary>
        public static void ShowHelpSearch(Control control)
        {
            // Opens the viewer at its search page, with no preset search text.
            Help.ShowHelp(control, HelpFilePath, HelpNavigator.Find, "");
        }

        /// <summary>
        /// Shows the help contents
        /// </summary>
        public static void ShowHelpContents(Control control)
        {
            // Opens the table of contents, passing "ZenithTOC.htm" as the navigation parameter.
            Help.ShowHelp(control, HelpFilePath, HelpNavigator.TableOfContents, "ZenithTOC.htm");
        }

        /// <summary>
        /// Shows the help index
        /// </summary>
        public static void ShowHelpIndex(Control control)
        {
            // Opens the viewer at its index, with no preset keyword.
            Help.ShowHelp(control, HelpFilePath, HelpNavigator.Index, "");
        }
        #endregion
    }
}
