using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using Renritia.Common;
using Renritia.Common.Resources;

namespace Renritia.Document
{
    /// <summary>
    /// This class is used to load/save  event filtering from/TO file
    /// </summary>
    public class EventFilter
    {
        /// <summary>
        /// This <seealso cref="Dictionary"/> has the list of all dcx fields and their other header  announcements loaded to it during DCX file loading.
        /// </summary>
        private static Dictionary<int, strEvents> EventDict = new Dictionary<int, strEvents>();

        /// <summary>
        /// This is the DCX history file name variable which is used in the option dropdown box in the toolbar. This FileName changes every time we open a new file in the DcxTrue replay.
        /// </summary>
        public static string m_strFileName;

        /// <summary>
        /// This static boolean member variable notifies when the filter file has been loaded.
        /// </summary>
        public static bool bFileLoaded = false;

        /// <summary>
        /// <seealso cref="Dictionary"/> enumerator for the event dictionary <seealso cref="EventDict"/>
        /// </summary>
        public static Dictionary<int, strEvents>.Enumerator enumarator;

        private static int nEventsDictCount;

        /// <summary>
        /// This function is used to load the EventFilter from file
        /// </summary>
        /// <param name="FileName">Filter file name</param>
        public static void LoadDefaultFilterFromFile(string FileName)
        {
            // Resets the count of SetEventEnabled calls for the newly loaded filter.
            nEventsDictCount = 0;

            // Disposing before the first assignment is harmless because a default Dictionary
            // enumerator holds nothing to release.
            enumarator.Dispose();
            // This enumerator is taken before the dictionary is cleared and then rebuilt by
            // sorting, so it belongs to a dictionary instance that is no longer in use. Its
            // Current stays default with a null EventName, which makes the GetNext methods restart
            // on the new dictionary.
            enumarator = EventDict.GetEnumerator();

            EventDict.Clear();

            // Bare default filter names are resolved under the common Database-Filter folder. Any
            // other name is used as the path exactly as given.
            if (FileName.Contains("DefaultFilter"))
            {
                FileName = string.Format(Utilities.glCommonFolderLocationString + "\\Database-Filter\\{0}", FileName);
            }

            m_strFileName = FileName;
            XmlTextReader reader = new XmlTextReader(FileName);
            // Clearing the resolver means no external entities or DTDs are fetched while the
            // filter is read.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                // Every element that has attributes is read as an event, so the root Events
                // element is read only when it carries attributes.
                if (reader.NodeType == XmlNodeType.Element && reader.HasAttributes)
                {
                    strEvents ev;
                    ev = new strEvents();

                    // Reads the ID
                    int.TryParse(reader.GetAttribute("ID"), out ev.ID);

                    // Outside diagnostic mode these IDs are never added to the dictionary.
                    // GetEvent then returns a default event for them, and GetEventEnabled returns
                    // true because the ID is not found.
                    if (Utilities.glblnIsDCXFile == true)
                    {
                        if (!Utilities.blnIsDiagMode)
                        {
                            if (ev.ID == 75
                                || ev.ID == 77
                                || ev.ID == 78
                                || ev.ID == 80
                                || ev.ID == 85
                                || ev.ID == 86)
                            {
                                continue;
                            }

                            if (ev.ID == 74)
                            {
                                continue;
                            }
                        }
                    }
                    else
                    {
                        if (!Utilities.blnIsDiagMode)
                        {
                            if (ev.ID == 55 || ev.ID == 54
                                || ev.ID == 57)
                            {
                                continue;
                            }
                        }
                    }

                    // Read Event Name
                    ev.EventName = reader.GetAttribute("Name");
                    // Read Event Visibility
                    ev.bVisible = bool.Parse(reader.GetAttribute("Visible"));

                    // Events always start out disabled. They become enabled only when
                    // DCXFields.GetField finds the field and calls SetEventEnabled.
                    ev.bEnable = false;

                    // Read Event Acronym
                    ev.Acronym = reader.GetAttribute("Acronym");

                    // Read Event point Color
                    ev.PointColor = (reader.GetAttribute("PointColor"));

                    // Read Point Style
                    ev.PointStyle = (reader.GetAttribute("LineStyle"));

                    // Read Point Width
                    int.TryParse((reader.GetAttribute("LineWidth")), out ev.PointWidth);

                    // Add throws on a duplicate ID, so a filter file that repeats an ID stops the
                    // load partway through.
                    EventDict.Add(ev.ID, ev);
                }
            }

            ////Sorting the Dictionray based on Event Name
            EventDict = EventDict.OrderBy(pair => pair.Value.EventName)
                                   .ToDictionary(pair => pair.Key, pair => pair.Value);

            reader.Close();
        }

        /// <summary>
        /// Overlays a saved filter on the events already loaded, keeping each event's enable state.
        /// </summary>
        public static void LoadFilterFromFile(string FileName)
        {
            //// Reset enumerator
            enumarator.Dispose();
            enumarator = EventDict.GetEnumerator();

            m_strFileName = FileName;
            XmlTextReader reader = new XmlTextReader(FileName);
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.HasAttributes)
                {
                    strEvents existingEvent;
                    // int.Parse throws when an element has no ID or a non-numeric ID. The TryParse
                    // further down can therefore only ever see a valid value.
                    int ID = int.Parse((reader.GetAttribute("ID")));
                    // For an ID that is not loaded yet, existingEvent stays default and bEnable
                    // comes out false. Such an ID is still added at 176, so a saved file can bring
                    // back IDs that the default load skipped.
                    EventDict.TryGetValue(ID, out existingEvent);

                    strEvents ev;
                    ev = new strEvents();

                    // Reads the ID
                    int.TryParse(reader.GetAttribute("ID"), out ev.ID);

                    // Read Event Name
                    ev.EventName = reader.GetAttribute("Name");
                    // Read Event Visibility
                    ev.bVisible = bool.Parse(reader.GetAttribute("Visible"));

                    ev.bEnable = existingEvent.bEnable;

                    // Read Event Acronym
                    ev.Acronym = reader.GetAttribute("Acronym");

                    // Read Event point Color
                    ev.PointColor = (reader.GetAttribute("PointColor"));

                    // Read Point Style
                    ev.PointStyle = (reader.GetAttribute("LineStyle"));

                    // Read Point Width
                    int.TryParse((reader.GetAttribute("LineWidth")), out ev.PointWidth);

                    EventDict[ID] = ev;
                }
            }

            reader.Close();
        }

        /// <summary>
        /// Function to save current event filtering to file
        /// </summary>
        /// <param name="FileName">Filename to save filter</param>
        public static void SaveFilterToFile(string FileName)
        {
            Dictionary<int, strEvents>.Enumerator enumarator = EventDict.GetEnumerator();
            // Passing a null encoding makes the writer use UTF-8.
            XmlTextWriter writer = new XmlTextWriter(FileName, null);
            writer.Formatting = Formatting.Indented;
            strEvents Event;

            writer.WriteStartElement("Events");
            while (enumarator.MoveNext())
            {
                Event = enumarator.Current.Value;
                writer.WriteStartElement("Event", null);
                writer.WriteAttributeString("ID", Event.ID.ToString());
                // Calling ToString on EventName throws when an event has a null name.
                writer.WriteAttributeString("Name", Event.EventName.ToString());
                writer.WriteAttributeString("Acronym", Event.Acronym);
                writer.WriteAttributeString("Visible", Event.bVisible.ToString());
                writer.WriteAttributeString("PointColor", Event.PointColor);
                writer.WriteAttributeString("LineWidth", Event.PointWidth.ToString());
                writer.WriteAttributeString("LineStyle", Event.PointStyle);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Get loaded file name
        /// </summary>
        /// <returns>loaded filter file name</returns>
        public static string GetFileName()
        {
            // Returns only the file name, without the folder. For example, a stored path ending in
            // \Database-Filter\DefaultFilter.xml gives DefaultFilter.xml.
            if (string.IsNullOrEmpty(m_strFileName))
            {
                return null;
            }
            else
            {
                System.IO.FileInfo fInfo = new System.IO.FileInfo(m_strFileName);
                return fInfo.Name;
            }
        }

        /// <summary>
        /// This function is used to get event from the Event Dictionary.
        /// </summary>
        /// <param name="EventID">Event ID</param>
        /// <returns>The Event Requested.</returns>
        public static strEvents GetEvent(int EventID)
        {
            strEvents objEvent;
            // An unknown ID gives a default struct with a null name. Localisation then leaves the
            // name null.
            EventDict.TryGetValue(EventID, out objEvent);
            // Return a localised event
            objEvent = LocaliseEventName(objEvent);

            return objEvent;
        }

        /// <summary>
        /// Updates the visibility of the given event
        /// </summary>
        /// <param name="EventID">Event ID</param>
        /// <param name="bVisibility">Visibility of the event</param>
        public static void UpdateEvent(int EventID, bool bVisibility)
        {
            strEvents objEvent;
            if (EventDict.TryGetValue(EventID, out objEvent) == true)
            {
                objEvent.bVisible = bVisibility;
                EventDict[EventID] = objEvent;
            }
        }

        /// <summary>
        /// Default filter does not have any data with respect to visibility and to update it this function is used.
        /// </summary>
        /// <returns> True if any event in the EventDict is visible and enabled </returns>
        public static bool IsAnyEventVisible()
        {
            if (EventDict != null)
            {
                foreach (KeyValuePair<int, strEvents> pair in EventDict)
                {
                    strEvents Objevent = pair.Value;
                    if (Objevent.bVisible == true && Objevent.bEnable == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This function is used to GET the  event visibility of a Event in the EventDict.
        /// </summary>
        /// <param name="EventID">Event ID</param>
        /// <returns>True: Visible/false: Not visible or not found</returns>
        public static bool GetEventVisibility(int EventID)
        {
            // Event 142 is always reported as hidden, whatever the filter says.
            if (EventID == 142)
            {
                return false;
            }

            strEvents objEvent;
            if (EventDict.TryGetValue(EventID, out objEvent) == true)
            {
                return EventDict[EventID].bVisible;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Unknown events count as enabled. DCXFields.GetField relies on this, and only re-enables
        /// events that are present and disabled.
        /// </summary>
        public static bool GetEventEnabled(byte EventID)
        {
            strEvents objEvent;
            if (EventDict.TryGetValue(EventID, out objEvent) == true)
            {
                return EventDict[EventID].bEnable;
            }
            else
            {
                return true;
            }
        }

        public static bool SetEventEnabled(byte EventID, bool _bEnabled)
        {
            strEvents objEvent;
            if (EventDict.TryGetValue(EventID, out objEvent) == true)
            {
                objEvent.bEnable = _bEnabled;
                EventDict[EventID] = objEvent;
                // The count grows on every successful set call, including repeats for the same ID.
                // It is only ever reset, never read.
                nEventsDictCount++;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Walks the shared enumerator, so each call resumes after the event returned by the last
        /// call. The enumerator restarts only after a full pass has left Current default, that is
        /// with a null EventName. This variant checks bEnable only.
        /// </summary>
        public static bool GetNextEnableAndVisibleEvent(out strEvents objEvent)
        {
            objEvent = new strEvents();

            // Current is default both before the first MoveNext and after the enumeration ends. In
            // either case the walk starts again from the beginning.
            if (enumarator.Current.Value.EventName == null)
            {
                enumarator = EventDict.GetEnumerator();
            }

            // Changing EventDict, even through SetEventEnabled, invalidates this enumerator, and
            // MoveNext then throws. Start a fresh pass after any change.
            while (enumarator.MoveNext())
            {
                objEvent = enumarator.Current.Value;
                if (objEvent.bEnable == true)
                {
                    return true;
                }
            }

            // Once the pass is finished, Current is default, which arms the reset check for the
            // next call.
            objEvent = enumarator.Current.Value;

            return false;
        }

        public static bool GetNextEnableEvent(out strEvents objEvent)
        {
            objEvent = new strEvents();

            if (enumarator.Current.Value.EventName == null)
            {
                enumarator = EventDict.GetEnumerator();
            }

            while (enumarator.MoveNext())
            {
                // Localise the event name
                objEvent = LocaliseEventName(enumarator.Current.Value);

                // Check if the Event is Enabled
                if (objEvent.bEnable == true)
                {
                    return true;
                }
            }

            objEvent = LocaliseEventName(enumarator.Current.Value);

            return false;
        }

        // Gets the strEvents object with the event name translated to appropriate locale
        // This property is based on the resource file that needs to be addded in Onlythe Common Library.
        public static strEvents LocaliseEventName(strEvents EventData)
        {
            try
            {
                // Try to localise the event name
                string strName = ElementResource.ResourceManager.GetString(EventData.EventName, Thread.CurrentThread.CurrentUICulture);

                // If localised event name is present then use it as the signalname
                if (!string.IsNullOrEmpty(strName))
                {
                    EventData.EventName = strName;
                }

                return EventData;
            }
            catch (System.Exception)
            {
                // Return the current object if any exception is encountered
                return EventData;
            }
        }
    }
}
