/*
 * Keeps application settings in an INI file in step with static state held in Members, Utilities
 * and User. CreateIniFile builds a new file with fixed sections and default values.
 * ReadFromIniFile loads the file and copies its values into those globals and into out parameters.
 * SaveIniFile writes the current globals back and creates several missing keys on the way. The
 * forms each side writes are the forms the reader parses: unit enums as numbers, report flags as
 * "1"/"0", and dock states as text. Within this class, only ReadFromIniFile sets
 * glblnIsNewVersion, which SaveIniFile checks before rewriting AppVersion.
 */
using System;
using System.Reflection;
using System.Configuration;
using Renritia.Common;

namespace Renritia.Common
{
    /// <summary>
    /// This Class has methods for Reading and Writing Ini Files.
    /// </summary>
    public static class IniFileHandler
    {
        /// <summary>
        /// This method gets called when the Corresponding INI file does not exists. It
        /// adds the default sections and keys with their default values to the given
        /// INI file instance and saves it.
        /// </summary>
        /// <InputParameter>iniFileInstance</InputParameter>
        public static void CreateIniFile(IniFile iniFileInstance)
        {
            try
            {
                // The null check sits inside the try, so the NullReferenceException goes through
                // the catch below and reaches the caller; Save is never reached.
                if (iniFileInstance == null)
                {
                    throw new NullReferenceException();
                }
                // All sections are created first and all keys second, so every indexer lookup on a
                // section name below refers to a section added here.
                iniFileInstance.Add("ENGINEERING");
                iniFileInstance.Add("USER");
                iniFileInstance.Add("RECENT_FILES");
               
                iniFileInstance.Add("REPORTSQUICKLINK");
                iniFileInstance.Add("QUICKLINK");
               
                // Each key is added as a "name=" line with nothing after the '=', so it starts
                // with an empty value. Values are assigned in the second block further down.
                iniFileInstance["ENGINEERING"].Add("SERVICE_CARD=");
                iniFileInstance["ENGINEERING"].Add("LOG=");
                iniFileInstance["ENGINEERING"].Add("DisplaySeconds=");

                // The LiteVersion key is only written when the installed application type is not
                // BRIRORENView. Its value is set under the same test further down, so the two checks
                // must stay in step.
                if (Members.InstalledApplicationType != Enumerations.ApplicationType.BRIRORENView)
                {
                    iniFileInstance["ENGINEERING"].Add("LiteVersion=");
                }

                iniFileInstance["USER"].Add("AppVersion=");
                iniFileInstance["USER"].Add("TempConv=");
                iniFileInstance["USER"].Add("PresConv=");
                iniFileInstance["USER"].Add("DateConv=");
                iniFileInstance["USER"].Add("ComPort=");
                iniFileInstance["USER"].Add("CurrentModelFamily=");
                iniFileInstance["USER"].Add("CurrentModelNumber=");
                iniFileInstance["USER"].Add("LastLoggedInUser=");
                iniFileInstance["USER"].Add("MonitorLastTab=");
                iniFileInstance["USER"].Add("ConnectionType=");
                iniFileInstance["USER"].Add("SWLocation=");
                iniFileInstance["USER"].Add("Region=");

                // Only AutoHide, SyncScroll and the ENGINEERING and USER keys get values below.
                // EventsOn, CrossHairOn, AcronymOn, BreaksOn, LegendOn, both AutoHide keys and Bex
                // stay empty. On read, an empty value matches neither "0"/"1" nor the dock-state
                // strings, so the matching globals keep whatever they already held.
                iniFileInstance["REPORTSQUICKLINK"].Add("AutoHide=");

                iniFileInstance["QUICKLINK"].Add("AutoHide=");
                iniFileInstance["REPORTSQUICKLINK"].Add("SyncScroll=");

                iniFileInstance["REPORTSQUICKLINK"].Add("EventsOn=");
                iniFileInstance["REPORTSQUICKLINK"].Add("CrossHairOn=");
                iniFileInstance["REPORTSQUICKLINK"].Add("AcronymOn=");
                iniFileInstance["REPORTSQUICKLINK"].Add("BreaksOn=");
                iniFileInstance["REPORTSQUICKLINK"].Add("LegendOn=");

                // Three recent-file slots are fixed here. SaveIniFile and ReadFromIniFile only
                // ever fill or read File1 to File3.
                iniFileInstance["RECENT_FILES"].Add("File1=");
                iniFileInstance["RECENT_FILES"].Add("File2=");
                iniFileInstance["RECENT_FILES"].Add("File3=");

                iniFileInstance.Add("LASTOPENEDDIR");
                iniFileInstance["LASTOPENEDDIR"].Add("Bex=");
                
                iniFileInstance["ENGINEERING"]["SERVICE_CARD"] = "0";
                iniFileInstance["ENGINEERING"]["LOG"] = "0";
                // DisplaySeconds takes the current in-memory value. SaveIniFile never rewrites it,
                // so later changes reach the file only through a new file or a manual edit.
                iniFileInstance["ENGINEERING"]["DisplaySeconds"] = Convert.ToString(Utilities.gliDisplayInSecs);
                if (Members.InstalledApplicationType != Enumerations.ApplicationType.BRIRORENView)
                {
                    iniFileInstance["ENGINEERING"]["LiteVersion"] = "0";
                }
                // The stored AppVersion is what ReadFromIniFile later compares with the running
                // assembly version to set glblnIsNewVersion.
                string lvstrAppVersion = Assembly.GetExecutingAssembly().
                    GetName().Version.ToString();
                if (string.IsNullOrEmpty(lvstrAppVersion))
                {
                    iniFileInstance["USER"]["AppVersion"] = "0";
                }
                else
                {
                    iniFileInstance["USER"]["AppVersion"] = lvstrAppVersion;
                }
                // The units are stored as numeric codes, which ReadFromIniFile casts straight back
                // to the Temperature, Pressure and Date enums.
                iniFileInstance["USER"]["TempConv"] = "1";
                iniFileInstance["USER"]["PresConv"] = "0";
                iniFileInstance["USER"]["DateConv"] = "0";
                // The port default here is "COM1", while ReadFromIniFile falls back to "1" when
                // the file is missing.
                iniFileInstance["USER"]["ComPort"] = "COM1";
                iniFileInstance["USER"]["CurrentModelFamily"] = "0";
                iniFileInstance["USER"]["CurrentModelNumber"] = "0";
                iniFileInstance["USER"]["LastLoggedInUser"] = User.CurrentUserName;
                iniFileInstance["USER"]["MonitorLastTab"] = "tpInputs";
                iniFileInstance["USER"]["ConnectionType"] = Enumerations.ConnectionType.Serial.ToString();
                // Region and the model keys are set to "0" here. Language is never
                // created on this path and is only added later by SaveIniFile.
                iniFileInstance["USER"]["Region"] = "0";
                // ReadFromIniFile rebuilds this same "<common folder>\BEX\" path when SWLocation
                // is missing or empty.
                string lvstrSampleFolderPath = Utilities.glCommonFolderLocationString + "\\BEX\\";
                iniFileInstance["USER"]["SWLocation"] = lvstrSampleFolderPath;
                iniFileInstance["REPORTSQUICKLINK"]["SyncScroll"] = "0";
                // This is the only Save call, so the file is written once, with every section and
                // value set above.
                iniFileInstance.Save();
            }
            catch (Exception excep)
            {
                // Any failure, including the null check above, is passed on to the caller.
                throw excep;
            }
        }

        /// <summary>
        /// This Method takes an instance of IniFile class along with the recent files
        /// and quick link states as parameters and Writes the current settings into an INI File.
        /// </summary>
        /// <InputParameter>iniFileInstance,isSaveSettingsOnExitMenuItemChecked,recentFilesList,reportQuickLinkAutoHideState,quickLinkAutoHideState</InputParameter>
        public static void SaveIniFile(IniFile iniFileInstance, bool isSaveSettingsOnExitMenuItemChecked, string[] recentFilesList, string reportQuickLinkAutoHideState, string quickLinkAutoHideState)
        {
            try
            {
                // The recentFilesList array must also be non-null whenever a RECENT_FILES key
                // exists, because its Length is read below.
                if (iniFileInstance == null)
                {
                    throw new NullReferenceException();
                }
                // TempConv, PresConv, DateConv, ComPort and the model keys are only updated when
                // already present; unlike the USER keys further down, they are never created here.
                // A file lacking them keeps lacking them.
                if (iniFileInstance["USER"].ContainsKey("TempConv"))
                {
                    // The enum is cast to byte and written as a decimal number, which
                    // ReadFromIniFile reads back with Convert.ToInt32 and casts to the enum.
                    // Underlying values must lie in 0–255 to survive the byte cast unchanged.
                    iniFileInstance["USER"]["TempConv"] = Convert.ToString((byte)Members.TemperatureUnit);
                }

                if (iniFileInstance["USER"].ContainsKey("PresConv"))
                {
                    iniFileInstance["USER"]["PresConv"] = Convert.ToString((byte)Members.PressureUnit);
                }

                if (iniFileInstance["USER"].ContainsKey("DateConv"))
                {
                    iniFileInstance["USER"]["DateConv"] = Convert.ToString((byte)Members.DateUnit);
                }

                if (iniFileInstance["USER"].ContainsKey("ComPort"))
                {
                    iniFileInstance["USER"]["ComPort"] = Members.PortID;
                }

                if (iniFileInstance["USER"].ContainsKey("CurrentModelFamily"))
                {
                    iniFileInstance["USER"]["CurrentModelFamily"] = Convert.ToString(Utilities.gliCurrModelFamily);
                }

                if (iniFileInstance["USER"].ContainsKey("CurrentModelNumber"))
                {
                    iniFileInstance["USER"]["CurrentModelNumber"] = Convert.ToString(Utilities.gliCurrModelNumber);
                }

                // From here on, missing USER keys are created before being set, so these values
                // are saved even into an older file that lacks them.
                if (iniFileInstance["USER"].ContainsKey("LastLoggedInUser"))
                {
                    iniFileInstance["USER"]["LastLoggedInUser"] = User.CurrentUserName;
                }
                else
                {
                    iniFileInstance["USER"].Add("LastLoggedInUser=");
                    iniFileInstance["USER"]["LastLoggedInUser"] = User.CurrentUserName;
                }

                if (iniFileInstance["USER"].ContainsKey("MonitorLastTab"))
                {
                    // A null last-used tab falls back to "tpInputs", the same default
                    // CreateIniFile writes.
                    if (Utilities.glstrLastUsedMonitorTab != null)
                    {
                        iniFileInstance["USER"]["MonitorLastTab"] = Utilities.glstrLastUsedMonitorTab;
                    }
                    else
                    {
                        iniFileInstance["USER"]["MonitorLastTab"] = "tpInputs";
                    }
                }
                else
                {
                    iniFileInstance["USER"].Add("MonitorLastTab=");
                    if (Utilities.glstrLastUsedMonitorTab != null)
                    {
                        iniFileInstance["USER"]["MonitorLastTab"] = Utilities.glstrLastUsedMonitorTab;
                    }
                    else
                    {
                        iniFileInstance["USER"]["MonitorLastTab"] = "tpInputs";
                    }
                }

                if (iniFileInstance["USER"].ContainsKey("ConnectionType"))
                {
                    iniFileInstance["USER"]["ConnectionType"] = Members.ConnectionType.ToString();
                }
                else
                {
                    iniFileInstance["USER"].Add("ConnectionType=");
                    iniFileInstance["USER"]["ConnectionType"] = Members.ConnectionType.ToString();
                }

                if (iniFileInstance["USER"].ContainsKey("SWLocation"))
                {
                    iniFileInstance["USER"]["SWLocation"] = Members.SWLocation;
                }
                else
                {
                    iniFileInstance["USER"].Add("SWLocation=");
                    iniFileInstance["USER"]["SWLocation"] = Members.SWLocation;
                }

                // Language is first created here, since CreateIniFile never adds it. An empty
                // PreviouslySelectedLanguage is written as is, and reading it back yields
                // string.Empty again.
                if (iniFileInstance["USER"].ContainsKey("Language"))
                {
                    iniFileInstance["USER"]["Language"] = Members.PreviouslySelectedLanguage;
                }
                else
                {
                    iniFileInstance["USER"].Add("Language=");
                    iniFileInstance["USER"]["Language"] = Members.PreviouslySelectedLanguage;
                }

                if (iniFileInstance["USER"].ContainsKey("Region"))
                {
                    // Region is read back with Convert.ToInt32, so the text written here must be
                    // an integer.
                    iniFileInstance["USER"]["Region"] = Utilities.RegionData.ToString();
                }
                else
                {
                    iniFileInstance["USER"].Add("Region=");
                    iniFileInstance["USER"]["Region"] = Utilities.RegionData.ToString();
                }
                //Write Recent files
                if (iniFileInstance["RECENT_FILES"].ContainsKey("File1"))
                {
                    // Slots are filled in order from the array, and any slot beyond its length is
                    // cleared to "". For example, a list of two paths sets File1 and File2 and
                    // empties File3. Entries past the third are ignored.
                    if (recentFilesList.Length != 0)
                    {
                        iniFileInstance["RECENT_FILES"]["File1"] = recentFilesList[0];
                    }
                    else
                    {
                        iniFileInstance["RECENT_FILES"]["File1"] = "";
                    }
                }
                if (iniFileInstance["RECENT_FILES"].ContainsKey("File2"))
                {
                    if (recentFilesList.Length > 1)
                    {
                        iniFileInstance["RECENT_FILES"]["File2"] = recentFilesList[1];
                    }
                    else
                    {
                        iniFileInstance["RECENT_FILES"]["File2"] = "";
                    }
                }
                if (iniFileInstance["RECENT_FILES"].ContainsKey("File3"))
                {
                    if (recentFilesList.Length > 2)
                    {
                        iniFileInstance["RECENT_FILES"]["File3"] = recentFilesList[2];
                    }
                    else
                    {
                        iniFileInstance["RECENT_FILES"]["File3"] = "";
                    }
                }

                // glblnIsNewVersion is true only when ReadFromIniFile found a stored AppVersion
                // different from the running one. Otherwise the stored version is left as it was.
                if (Utilities.glblnIsNewVersion)
                {
                    if (iniFileInstance["USER"].ContainsKey("AppVersion"))
                    {
                        iniFileInstance["USER"]["AppVersion"] =
                            Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    }
                }

                // The REPORTSQUICKLINK section and its AutoHide key are ensured before the
                // save-on-exit block below assigns AutoHide.
                if (iniFileInstance.ContainsKey("REPORTSQUICKLINK"))
                {
                    if (!iniFileInstance["REPORTSQUICKLINK"].ContainsKey("AutoHide"))
                    {
                        iniFileInstance["REPORTSQUICKLINK"].Add("AutoHide=");
                    }
                }
                else
                {
                    iniFileInstance.Add("REPORTSQUICKLINK");
                    iniFileInstance["REPORTSQUICKLINK"].Add("AutoHide=");
                }

                // When the save-on-exit option is off, dock states and report flags in the file
                // keep their previous values.
                if (isSaveSettingsOnExitMenuItemChecked)
                {
                    #region Experimental
                    // The dock states are stored as the strings passed in. ReadFromIniFile only
                    // recognises "AutoHide" and "DockableInsideHost"; any other string leaves its
                    // flag unchanged on the next read.
                    iniFileInstance["REPORTSQUICKLINK"]["AutoHide"] = reportQuickLinkAutoHideState;
                    iniFileInstance["QUICKLINK"]["AutoHide"] = quickLinkAutoHideState;
                    // Each report flag below is written as "1" for true and "0" for false,
                    // creating the key when absent. These are the only two values ReadFromIniFile
                    // maps back to booleans.
                    if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("SyncScroll"))
                    {
                        if (Utilities.glbReportsSyncScrollState)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["SyncScroll"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["SyncScroll"] = "0";
                        }
                    }
                    else
                    {
                        iniFileInstance["REPORTSQUICKLINK"].Add("SyncScroll=");
                        if (Utilities.glbReportsSyncScrollState)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["SyncScroll"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["SyncScroll"] = "0";
                        }
                    }

                    if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("EventsOn"))
                    {
                        if (Utilities.glbReportsEventsOn)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["EventsOn"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["EventsOn"] = "0";
                        }
                    }
                    else
                    {
                        iniFileInstance["REPORTSQUICKLINK"].Add("EventsOn=");
                        if (Utilities.glbReportsEventsOn)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["EventsOn"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["EventsOn"] = "0";
                        }
                    }

                    if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("AcronymOn"))
                    {
                        if (Utilities.glbReportsAcronymOn)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["AcronymOn"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["AcronymOn"] = "0";
                        }
                    }
                    else
                    {
                        iniFileInstance["REPORTSQUICKLINK"].Add("AcronymOn=");
                        if (Utilities.glbReportsAcronymOn)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["AcronymOn"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["AcronymOn"] = "0";
                        }
                    }

                    if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("CrossHairOn"))
                    {
                        if (Utilities.glbReportsCrossHairOn)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["CrossHairOn"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["CrossHairOn"] = "0";
                        }
                    }
                    else
                    {
                        iniFileInstance["REPORTSQUICKLINK"].Add("CrossHairOn=");
                        if (Utilities.glbReportsCrossHairOn)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["CrossHairOn"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["CrossHairOn"] = "0";
                        }
                    }

                    if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("BreaksOn"))
                    {
                        if (Utilities.glbReportsBreakOn)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["BreaksOn"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["BreaksOn"] = "0";
                        }
                    }
                    else
                    {
                        iniFileInstance["REPORTSQUICKLINK"].Add("BreaksOn=");
                        if (Utilities.glbReportsBreakOn)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["BreaksOn"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["BreaksOn"] = "0";
                        }
                    }

                    if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("LegendOn"))
                    {
                        if (Utilities.glbReportsLegendsOn)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["LegendOn"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["LegendOn"] = "0";
                        }
                    }
                    else
                    {
                        iniFileInstance["REPORTSQUICKLINK"].Add("LegendOn=");
                        if (Utilities.glbReportsLegendsOn)
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["LegendOn"] = "1";
                        }
                        else
                        {
                            iniFileInstance["REPORTSQUICKLINK"]["LegendOn"] = "0";
                        }
                    }
                    #endregion Experimental
                }

                // QUICKLINK and its AutoHide key are ensured here, after the save-on-exit block.
                if (iniFileInstance.ContainsKey("QUICKLINK"))
                {
                    if (!iniFileInstance["QUICKLINK"].ContainsKey("AutoHide"))
                    {
                        iniFileInstance["QUICKLINK"].Add("AutoHide=");
                    }
                }
                else
                {
                    iniFileInstance.Add("QUICKLINK");
                    iniFileInstance["QUICKLINK"].Add("AutoHide=");
                }

                // The last BEX directory is written on every save, whether or not the save-on-exit
                // option is set, and the section or key is created when missing.
                if (iniFileInstance.ContainsKey("LASTOPENEDDIR"))
                {
                    if (!iniFileInstance["LASTOPENEDDIR"].ContainsKey("Bex"))
                    {
                        iniFileInstance["LASTOPENEDDIR"].Add("Bex=");
                    }
                    iniFileInstance["LASTOPENEDDIR"]["Bex"] = Utilities.bexFilePath;
                }
                else
                {
                    iniFileInstance.Add("LASTOPENEDDIR");
                    iniFileInstance["LASTOPENEDDIR"].Add("Bex=");
                    iniFileInstance["LASTOPENEDDIR"]["Bex"] = Utilities.bexFilePath;
                }

                iniFileInstance.Save();
            }
            catch (Exception excep)
            {
                throw excep;
            }
        }

        /// <summary>
        /// This Method takes an instance of IniFile class, reads the values from the INI File
        /// and returns the unit, port and recent file settings as out parameters.
        /// </summary>
        /// <InputParameter>iniFileInstance</InputParameter>
        public static void ReadFromIniFile(IniFile iniFileInstance,
            out Enumerations.Temperature lvenTempunit,
            out Enumerations.Pressure lvenPressunit, out Enumerations.Date lvenDateunit,
            out string lvstrPortId, out string[] strRecentFiles)
        {
            // The null check is outside any try, so the exception reaches the caller directly.
            if (iniFileInstance == null)
            {
                throw new NullReferenceException();
            }
            // These defaults are what the caller receives when the file is missing or empty. The
            // three recent-file entries start as null.
            lvenTempunit = Enumerations.Temperature.CELSIUS;
            lvenPressunit = Enumerations.Pressure.PSIG;
            lvenDateunit = Enumerations.Date.MMDDYYYY;
            lvstrPortId = "1";
            strRecentFiles = new string[3];
            // Returning early leaves every global below untouched, so they keep whatever values
            // they held before the call.
            if (!iniFileInstance.Exists())
            {
                return;
            }

            // Clear runs before Load so the instance holds only what is read from disk, not
            // sections added earlier in memory.
            iniFileInstance.Clear();
            iniFileInstance.Load();
            if (iniFileInstance.Count == 0)
            {
                return;
            }

            // When DisplaySeconds is empty, the global keeps its current value. Convert.ToInt32
            // throws FormatException for non-numeric text, and this method does not catch it.
            if (iniFileInstance["ENGINEERING"].ContainsKey("DisplaySeconds"))
            {
                if (!string.IsNullOrEmpty(iniFileInstance["ENGINEERING"]["DisplaySeconds"]))
                {
                    Utilities.gliDisplayInSecs = Convert.ToInt32(iniFileInstance["ENGINEERING"]["DisplaySeconds"]);
                }
            }

            if (iniFileInstance["ENGINEERING"].ContainsKey("LiteVersion"))
            {
                if (!string.IsNullOrEmpty(iniFileInstance["ENGINEERING"]["LiteVersion"]))
                {
                    Utilities.gliLiteVersion = Convert.ToInt32(iniFileInstance["ENGINEERING"]["LiteVersion"]);
                }
            }

            // Unlike DisplaySeconds, the model family is reset to 0 when the key exists but is
            // empty, so a blank entry always yields 0.
            if (iniFileInstance["USER"].ContainsKey("CurrentModelFamily"))
            {
                Utilities.gliCurrModelFamily = 0;
                if (!string.IsNullOrEmpty(iniFileInstance["USER"]["CurrentModelFamily"]))
                {
                    Utilities.gliCurrModelFamily = Convert.ToInt32(iniFileInstance["USER"]["CurrentModelFamily"]);
                }
            }
            if (iniFileInstance["USER"].ContainsKey("CurrentModelNumber"))
            {
                Utilities.gliCurrModelNumber = 0;
                if (!string.IsNullOrEmpty(iniFileInstance["USER"]["CurrentModelNumber"]))
                {
                    Utilities.gliCurrModelNumber = Convert.ToInt32(iniFileInstance["USER"]["CurrentModelNumber"]);
                }
            }
            if (iniFileInstance["USER"].ContainsKey("TempConv"))
            {
                if (!string.IsNullOrEmpty(iniFileInstance["USER"]["TempConv"]))
                {
                    // Any integer is accepted by the enum cast, including values that match no
                    // named member. For example, "1", the value CreateIniFile writes, becomes the
                    // Temperature member whose value is 1.
                    lvenTempunit = (Enumerations.Temperature)
                    Convert.ToInt32(iniFileInstance["USER"]["TempConv"]);
                }
            }
            if (iniFileInstance["USER"].ContainsKey("PresConv"))
            {
                if (!string.IsNullOrEmpty(iniFileInstance["USER"]["PresConv"]))
                {
                    lvenPressunit = (Enumerations.Pressure)
                    Convert.ToInt32(iniFileInstance["USER"]["PresConv"]);
                }
            }
            if (iniFileInstance["USER"].ContainsKey("DateConv"))
            {
                if (!string.IsNullOrEmpty(iniFileInstance["USER"]["DateConv"]))
                {
                    lvenDateunit = (Enumerations.Date)
                    Convert.ToInt32(iniFileInstance["USER"]["DateConv"]);
                }
            }
            if (iniFileInstance["USER"].ContainsKey("ComPort"))
            {
                if (!string.IsNullOrEmpty(iniFileInstance["USER"]["ComPort"]))
                {
                    lvstrPortId = iniFileInstance["USER"]["ComPort"];
                }
            }
            // The stored user goes into glstrLastLoggedInUser, while SaveIniFile writes
            // User.CurrentUserName. The two are separate values.
            if (iniFileInstance["USER"].ContainsKey("LastLoggedInUser"))
            {
                if (!string.IsNullOrEmpty(iniFileInstance["USER"]["LastLoggedInUser"]))
                {
                    Utilities.glstrLastLoggedInUser = iniFileInstance["USER"]["LastLoggedInUser"];
                }
            }
            if (iniFileInstance["USER"].ContainsKey("MonitorLastTab"))
            {
                if (!string.IsNullOrEmpty(iniFileInstance["USER"]["MonitorLastTab"]))
                {
                    Utilities.glstrLastUsedMonitorTab = iniFileInstance["USER"]["MonitorLastTab"];
                }
            }
            if (iniFileInstance["USER"].ContainsKey("ConnectionType") &&
                !string.IsNullOrEmpty(iniFileInstance["USER"]["ConnectionType"]))
            {
                // The comparison is exact and case-sensitive against the enum name of Serial. Any
                // other non-empty text, including a misspelling, selects USB, while a missing or
                // empty key selects Serial.
                Members.ConnectionType = iniFileInstance["USER"]["ConnectionType"] ==
                    Enumerations.ConnectionType.Serial.ToString()
                                             ? Enumerations.ConnectionType.Serial : Enumerations.ConnectionType.USB;
            }
            else
            {
                Members.ConnectionType = Enumerations.ConnectionType.Serial;
            }

            if (iniFileInstance["USER"].ContainsKey("SWLocation") &&
                !string.IsNullOrEmpty(iniFileInstance["USER"]["SWLocation"]))
            {
                Members.SWLocation = iniFileInstance["USER"]["SWLocation"];
            }
            else
            {
                Members.SWLocation = Utilities.glCommonFolderLocationString + "\\BEX\\";
            }

            if (iniFileInstance["USER"].ContainsKey("Language") &&
                !string.IsNullOrEmpty(iniFileInstance["USER"]["Language"]))
            {
                Members.PreviouslySelectedLanguage = iniFileInstance["USER"]["Language"];
            }
            else
            {
                // A missing or empty Language yields string.Empty, which SaveIniFile then writes
                // back as an empty value.
                Members.PreviouslySelectedLanguage = string.Empty;
            }

            if (iniFileInstance["USER"].ContainsKey("Region"))
            {
                if (!string.IsNullOrEmpty(iniFileInstance["USER"]["Region"]))
                {
                    Utilities.RegionData = Convert.ToInt32(iniFileInstance["USER"]["Region"]);
                }
            }
        
            // Present keys are copied even when empty, so an empty slot gives "" while a missing
            // key leaves null in the array.
            if (iniFileInstance["RECENT_FILES"].ContainsKey("File1"))
            {
                strRecentFiles[0] = iniFileInstance["RECENT_FILES"]["File1"];
            }

            if (iniFileInstance["RECENT_FILES"].ContainsKey("File2"))
            {
                strRecentFiles[1] = iniFileInstance["RECENT_FILES"]["File2"];
            }
            if (iniFileInstance["RECENT_FILES"].ContainsKey("File3"))
            {
                strRecentFiles[2] = iniFileInstance["RECENT_FILES"]["File3"];
            }
            
            string lvFileConrtol = Utilities.glCommonFolderLocationString;
            // Engineering mode needs both a file named by the HIDDEN_ENGINEERING_FILE app setting
            // in the common folder and SERVICE_CARD equal to 1. CreateIniFile writes "0", and
            // SaveIniFile never changes it, so the file must be edited by hand. An empty
            // SERVICE_CARD makes Convert.ToInt32 throw FormatException.
            if (new System.IO.FileInfo(lvFileConrtol + System.IO.Path.DirectorySeparatorChar +
                ConfigurationManager.AppSettings["HIDDEN_ENGINEERING_FILE"]).Exists)
            {
                if (Convert.ToInt32(iniFileInstance["ENGINEERING"]["SERVICE_CARD"]) == 1)
                {
                    Utilities.blnIsEngineeringMode = true;
                }
            }

            lvFileConrtol = Utilities.glCommonFolderLocationString;
            if (new System.IO.FileInfo(lvFileConrtol + System.IO.Path.DirectorySeparatorChar +
                ConfigurationManager.AppSettings["HIDDEN_AUDIT_FILE"]).Exists)
            {
                // With the audit file present, LOG=1 enables auditing. LOG=9 does not enable it,
                // since 9 is not 1.
                if (Convert.ToInt32(iniFileInstance["ENGINEERING"]["LOG"]) == 1)
                {
                    Utilities.blnIsAuditEnabled = true;
                }
            }

            lvFileConrtol = Utilities.glCommonFolderLocationString;
            if (new System.IO.FileInfo(lvFileConrtol + System.IO.Path.DirectorySeparatorChar +
                ConfigurationManager.AppSettings["WELLETIA_FILE"]).Exists)
            {
                // The Welletia flag depends only on the file named by the WELLETIA_FILE setting
                // existing; no INI key is involved.
                Utilities.IsWelletia = true;
            }

            // This check does not depend on the audit file. For example, LOG=9 enables connection
            // auditing even when the hidden audit file is absent.
            if (Convert.ToInt32(iniFileInstance["ENGINEERING"]["LOG"]) == 9)
            {
                Utilities.blnIsConnectionAuditEnabled = true;
            }

            // Neither DELAY nor CANDEBUG is ever created by this class, so they take effect only
            // when added to the file by hand. Without DELAY, the delay is 1500.
            if (iniFileInstance["ENGINEERING"].ContainsKey("DELAY"))
            {
                Utilities.gliCANDelay = Convert.ToInt32(iniFileInstance["ENGINEERING"]["DELAY"]);
            }
            else
            {
                Utilities.gliCANDelay = 1500;
            }

            if (iniFileInstance["ENGINEERING"].ContainsKey("CANDEBUG"))
            {
                if (Convert.ToInt32(iniFileInstance["ENGINEERING"]["CANDEBUG"]) == 1)
                {
                    Utilities.blnIsCANDebugEnabled = true;
                }
            }

            // When AppVersion is missing, glblnIsNewVersion keeps its previous value. When
            // present, any textual difference from the running version counts as a new version,
            // which later lets SaveIniFile store the current version.
            if (iniFileInstance["USER"].ContainsKey("AppVersion"))
            {
                Utilities.glblnIsNewVersion = iniFileInstance["USER"]["AppVersion"] !=
                    Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }

            if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("AutoHide"))
            {
                // Only the exact strings "AutoHide" and "DockableInsideHost" change the flag. An
                // empty value, as CreateIniFile leaves it, keeps the current setting.
                if (iniFileInstance["REPORTSQUICKLINK"]["AutoHide"] == "AutoHide")
                {
                    Utilities.glbReportsAutohidden = true;
                }

                if (iniFileInstance["REPORTSQUICKLINK"]["AutoHide"] == "DockableInsideHost")
                {
                    Utilities.glbReportsAutohidden = false;
                }
            }

            #region Experimental
            // Each report flag maps "0" to false and "1" to true, the two forms SaveIniFile
            // writes. Any other text, including the empty value from CreateIniFile, leaves the
            // global as it was.
            if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("SyncScroll"))
            {
                if (iniFileInstance["REPORTSQUICKLINK"]["SyncScroll"] == "0")
                {
                    Utilities.glbReportsSyncScrollState = false;
                }

                if (iniFileInstance["REPORTSQUICKLINK"]["SyncScroll"] == "1")
                {
                    Utilities.glbReportsSyncScrollState = true;
                }
            }

            if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("EventsOn"))
            {
                if (iniFileInstance["REPORTSQUICKLINK"]["EventsOn"] == "0")
                {
                    Utilities.glbReportsEventsOn = false;
                }

                if (iniFileInstance["REPORTSQUICKLINK"]["EventsOn"] == "1")
                {
                    Utilities.glbReportsEventsOn = true;
                }
            }

            if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("CrossHairOn"))
            {
                if (iniFileInstance["REPORTSQUICKLINK"]["CrossHairOn"] == "0")
                {
                    Utilities.glbReportsCrossHairOn = false;
                }

                if (iniFileInstance["REPORTSQUICKLINK"]["CrossHairOn"] == "1")
                {
                    Utilities.glbReportsCrossHairOn = true;
                }
            }

            if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("AcronymOn"))
            {
                if (iniFileInstance["REPORTSQUICKLINK"]["AcronymOn"] == "0")
                {
                    Utilities.glbReportsAcronymOn = false;
                }

                if (iniFileInstance["REPORTSQUICKLINK"]["AcronymOn"] == "1")
                {
                    Utilities.glbReportsAcronymOn = true;
                }
            }

            if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("BreaksOn"))
            {
                if (iniFileInstance["REPORTSQUICKLINK"]["BreaksOn"] == "0")
                {
                    Utilities.glbReportsBreakOn = false;
                }

                if (iniFileInstance["REPORTSQUICKLINK"]["BreaksOn"] == "1")
                {
                    Utilities.glbReportsBreakOn = true;
                }
            }

            if (iniFileInstance["REPORTSQUICKLINK"].ContainsKey("LegendOn"))
            {
                if (iniFileInstance["REPORTSQUICKLINK"]["LegendOn"] == "0")
                {
                    Utilities.glbReportsLegendsOn = false;
                }

                if (iniFileInstance["REPORTSQUICKLINK"]["LegendOn"] == "1")
                {
                    Utilities.glbReportsLegendsOn = true;
                }
            }
            #endregion Experimental

            if (iniFileInstance["QUICKLINK"].ContainsKey("AutoHide"))
            {
                if (iniFileInstance["QUICKLINK"]["AutoHide"] == "AutoHide")
                {
                    Utilities.glbQuicklinkAutohidden = true;
                }

                if (iniFileInstance["QUICKLINK"]["AutoHide"] == "DockableInsideHost")
                {
                    Utilities.glbQuicklinkAutohidden = false;
                }
            }

            // The path is copied as stored, so an empty Bex from CreateIniFile sets bexFilePath to
            // "".
            if (iniFileInstance["LASTOPENEDDIR"].ContainsKey("Bex"))
            {
                Utilities.bexFilePath = iniFileInstance["LASTOPENEDDIR"]["Bex"];
            }
        }
    }
}
