/*
 * Part of the data microprocessor setup form. It turns the sensor, sampling and event sections
 * into a recorder header and writes that header to the device. It also converts the loaded setup
 * to another model and saves the result to a file. SendDLSensorSections clears the header's sensor
 * arrays, pairs each data recorder element with the sensor element of the same name, and lets
 * SetLoggingStatus fill the local slots and bitmask before the write. The conversion handler
 * copies values, intelliset by intelliset, from the old setup into the new model's defaults
 * through UpdateElementValue, which records each value it resets in paramRangeValues or
 * sensorOffValues for the closing summary dialog.
 */
namespace Renritia.UI
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;
    using System.Text;
    using System.Threading;
    using System.Linq;
    using System.Windows.Forms;
    using System.Diagnostics.CodeAnalysis;

    using Common;
    using DataAccess;
    using DataLink;
    using static Renritia.Common.Enumerations;
    using Renritia.UI.Properties;

    using Res = Common.Resources;
    using SectionName = Renritia.Common.Enumerations.SectionName;
    #endregion

    public partial class DataMicroprocessorSetup : BaseForm
    {
        #region Private Members

        /// <summary>
        /// Sets the logging status for each sensor.
        /// </summary>
        /// <param name="DataRecorderElement">The Data recorder element.</param>
        /// <param name="SensorElement">The Sensor element.</param>
        /// <param name="DLSendHeader">The Header.</param>
        /// 
        private void SetLoggingStatus(ISectionElement DataRecorderElement, ISectionElement SensorElement, ref DL_DATACORDER_HEADER DLSendHeader)
        {
            // Maps one sensor element onto the header. The sensor code comes from Abbrevation and
            // the value type from Value. Each recognised code owns one slot of localSensorConfig
            // and one bit of localSensorLoggingType. Codes other than 162 to 169 leave the header
            // untouched.
            int ivValueType;
            int ivMUSensor;
            char cLogtype = '\0';
            ivMUSensor = Convert.ToInt32(SensorElement.Abbrevation);
            ivValueType = Convert.ToInt32(SensorElement.Value);
            // Set only by a matched case. It gates the bitmask update below, so an unknown code
            // cannot change localSensorLoggingType.
            bool bisSensor = false;
            switch (ivMUSensor)
            {
                // Code 165 uses slot 0 and bit 1. Value type 3 or 4 stores 1, value type 0 stores
                // 0, and any other value type stores 2.
                case 165:

                    if (ivValueType == 4 || ivValueType == 3)
                    {
                        DLSendHeader.localSensorConfig[0] = Convert.ToByte(1);
                    }
                    else if (ivValueType == 0)
                    {
                        DLSendHeader.localSensorConfig[0] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[0] = Convert.ToByte(2);
                    }

                    cLogtype = Convert.ToChar(1);
                    bisSensor = true;
                    break;
                // Code 166 uses slot 1 and bit 2, with the same value mapping as code 165 (3 or 4
                // gives 1, 0 gives 0, else 2).
                case 166:
                    cLogtype = Convert.ToChar(2);
                    if (ivValueType == 4 || ivValueType == 3)
                    {
                        DLSendHeader.localSensorConfig[1] = Convert.ToByte(1);
                    }
                    else if (ivValueType == 0)
                    {
                        DLSendHeader.localSensorConfig[1] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[1] = Convert.ToByte(2);
                    }
                    bisSensor = true;
                    break;
                // Codes 167, 168 and 169 use slots 2, 3 and 4 and bits 4, 8 and 16. Their mapping
                // differs from codes 165 and 166: value type 3 or 4 stores 3, value type 0 stores
                // 0, and anything else stores 4. Example: code 168 with value type 1 writes 4 into
                // slot 3.
                case 167:
                    cLogtype = Convert.ToChar(4);
                    if ((ivValueType == 4 || ivValueType == 3))
                    {
                        DLSendHeader.localSensorConfig[2] = Convert.ToByte(3);
                    }
                    else if (ivValueType == 0)
                    {
                        DLSendHeader.localSensorConfig[2] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[2] = Convert.ToByte(4);
                    }
                    bisSensor = true;
                    break;
                case 168:
                    cLogtype = Convert.ToChar(8);
                    if ((ivValueType == 4 || ivValueType == 3))
                    {
                        DLSendHeader.localSensorConfig[3] = Convert.ToByte(3);
                    }
                    else if (ivValueType == 0)
                    {
                        DLSendHeader.localSensorConfig[3] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[3] = Convert.ToByte(4);
                    }
                    bisSensor = true;
                    break;
                case 169:
                    cLogtype = Convert.ToChar(16);
                    if (ivValueType == 4 || ivValueType == 3)
                    {
                        DLSendHeader.localSensorConfig[4] = Convert.ToByte(3);
                    }
                    else if (ivValueType == 0)
                    {
                        DLSendHeader.localSensorConfig[4] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[4] = Convert.ToByte(4);
                    }
                    bisSensor = true;
                    break;
                // Code 162 uses slot 5 and bit 32. It always stores 9, whatever the value type.
                case 162:
                    cLogtype = Convert.ToChar(32);
                    DLSendHeader.localSensorConfig[5] = Convert.ToByte(9);
                    bisSensor = true;
                    break;
                // Code 163 uses slot 6 and bit 64. It stores 0 for value type 0 and 6 for anything
                // else.
                case 163:
                    cLogtype = Convert.ToChar(64);
                    if (ivValueType == 0)
                    {
                        DLSendHeader.localSensorConfig[6] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[6] = Convert.ToByte(6);
                    }
                    bisSensor = true;
                    break;
                // Code 164 uses slot 7 and bit 128. It stores 0 for value type 0 and 5 for
                // anything else.
                case 164:
                    cLogtype = Convert.ToChar(128);
                    if (ivValueType == 0)
                    {
                        DLSendHeader.localSensorConfig[7] = Convert.ToByte(0);
                    }
                    else
                    {
                        DLSendHeader.localSensorConfig[7] = Convert.ToByte(5);
                    }
                    bisSensor = true;
                    break;
            }

            if (bisSensor)
            {
                // The logging bit follows a different rule from the slot value: only value types 4
                // and 2 set it. Example: code 167 with value type 4 puts 3 in slot 2 and sets bit
                // 0x04. With value type 3 the slot still gets 3, but the bit is cleared.
                if (ivValueType == 4 || ivValueType == 2)
                {
                    DLSendHeader.localSensorLoggingType = (byte)(DLSendHeader.localSensorLoggingType | (byte)cLogtype);
                }
                else
                {
                    // char is 16 bits wide, so the complement is cast back to char. The later byte
                    // cast keeps only the low 8 bits. Example: for 4, ~4 is 0xFFFB and becomes the
                    // byte 0xFB, which clears just bit 2 in the AND.
                    cLogtype = (char)~cLogtype;
                    DLSendHeader.localSensorLoggingType = (byte)(DLSendHeader.localSensorLoggingType & (byte)cLogtype);
                }
            }
        }

        /// <summary>
        /// Sends the Local Sensor Ele
        /// </summary>
        private void SendDLSensorSections()
        {
            // The dictionary is keyed by sensor element name so that each data recorder element
            // can find its sensor in one lookup.
            Dictionary<string, ISectionElement> dicSensors = new Dictionary<string, ISectionElement>();

            if (m_SensorsSection != null)
            {
                foreach (ISectionElement Sensorelement in m_SensorsSection.GetSectionElements())
                {
                   // Dictionary.Add throws ArgumentException if two sensor elements share a name.
                   dicSensors.Add(Sensorelement.Name, Sensorelement);
                }
            }

            DL_DATACORDER_HEADER DLSendHeader = DLHeader;

            // j is handed to SetNetworkLoggingStatus and replaced by the value it returns, so its
            // count carries from one matched element to the next.
            int j = 0;
            // Fresh arrays and zeroed logging masks are needed because SetLoggingStatus only sets
            // bits with OR, or clears them with AND. Each send therefore has to start from a blank
            // state, not from whatever DLHeader held before.
            DLSendHeader.networkSensorConfig = new byte[8];
            DLSendHeader.localSensorConfig = new byte[8];
            DLSendHeader.localSensorLoggingType = 0;
            DLSendHeader.networkSensorLoggingType = 0;

            for (j = 0; j < 8; j++)
            {
                DLSendHeader.networkSensorConfig[j] = 0;
            }
            for (j = 0; j < 8; j++)
            {
                DLSendHeader.localSensorConfig[j] = 0;
            }
            j = 0;

            if (m_DataRecSection != null)
            {
                ISectionElement[] selements = m_DataRecSection.GetSectionElements();

                if (selements != null)
                {
                    foreach (ISectionElement DataRecorderElement in selements)
                    {
                        ISectionElement sElement;
                        // Only data recorder elements whose name matches a sensor element are
                        // processed. Unmatched ones leave their slots and bits at zero.
                        if (dicSensors.TryGetValue(DataRecorderElement.Name.ToString(), out sElement))
                        {
                            // The local call and the network call both receive the same header by
                            // ref, so both sets of changes land in the one header that is sent.
                            SetLoggingStatus(DataRecorderElement, sElement, ref DLSendHeader);
                            j = SetNetworkLoggingStatus(DataRecorderElement, sElement, ref DLSendHeader, j);

                        }
                    }
                }
            }

            // The cast uses as, so SetEventsStatus receives null if the Events entry is not a
            // Section.
            SetEventsStatus(iSections[SectionName.Events] as Section, ref DLSendHeader);


            DLSendHeader.qualCommConfig = Convert.ToByte(0);

            foreach (ISectionElement samplingElement in (iSections[SectionName.Sampling] as ISection).GetSectionElements())
            {
                // Maps the stored sampling index to an interval: 0 gives 2, 1 gives 15, 2 gives
                // 30, 3 gives 60 and 4 gives 120. Any other index falls back to 15. Every element
                // in the section overwrites logInterval, so the last element's value is the one
                // that is sent.
                int intervalVal = Convert.ToInt32(samplingElement.Value);
                int interval = 15;
                switch (intervalVal)
                {
                    case 0:
                        interval = 2;
                        break;

                    case 1:
                        interval = 15;
                        break;
                    case 2:
                        interval = 30;
                        break;
                    case 3:
                        interval = 60;
                        break;
                    case 4:
                        interval = 120;
                        break;
                    default:
                        interval = 15;
                        break;
                }
                DLSendHeader.logInterval = Convert.ToByte(interval);
            }

            // The header is unpacked into bytes and written in one message with fixed table,
            // block, offset and length values. A false result shows a validation message and
            // nothing is retried.
            if (!StandardMessageType.DLWriteSensor(new CMessage() { table = 5, block = 2, offset = 0, messageLength = 30 }, Members.Unpack(DLSendHeader)))
            {
                MessageBox.Show(Res.MessageResource.ValidationForDataRecorderSettings);
            }
        }

        /// <summary>
        /// Gets the DL Meters values.
        /// </summary>
        private void GetDLMetersValues()
        {
            // Called before the section read, so the device is already in its override and
            // shutdown state for reading when GetSectionValues runs.
            StandardMessageType.DLOverrideAndShutdownForRead();

            GetSectionValues(SectionName.Meters);

            // The grid is filled from iSections after GetSectionValues, so it shows the values
            // just read.
            LoadDataGrid(dgvMeters, iSections[SectionName.Meters] as ISection);
        }

        private void btnConvertZenDotSet_Click(object sender, EventArgs e)
        {
            // Set when the user agrees to drop range protect settings for certain target models.
            // Later it decides whether RP: intellisets are removed.
            bool isRemoveRP = false;

            // If remove-moisture settings are available, the user must confirm that they will be
            // lost before any state is touched. Answering No ends the handler.
            if (intelliset != null && intelliset.RemoveMoistureAvailable())
            {
                if (MessageBox.Show(Res.MessageResource.ValidationForRemoveMoistureSetFile, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            // These dictionaries are new for each conversion. UpdateElementValue fills them while
            // copying values, and a non-empty result triggers the summary dialog at the end.
            paramRangeValues = new SortedDictionary<string, string>();
            sensorOffValues = new SortedDictionary<string, string>();

            // The source model number is captured now, with '*' turned into 'N', because the
            // reload near the end can change the combo box selection. The summary dialog shows
            // both the old and the new number.
            string configModelNumber = cbModelNumber.SelectedItem.ToString().Replace('*', 'N');

            // Conversion is refused if the temperature or pressure unit has changed since loading,
            // because the copied values would be in different units. The user is asked to refresh
            // instead.
            if (lviTempertureUnitsWhileLoading != (int)Members.TemperatureUnit || lviPressureUnitsWhileLoading != (int)Members.PressureUnit)
            {
                MessageBox.Show(Res.MessageResource.RefreshBeforeConverting, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            isConvertIntelliset = true;
            // htSection is cleared before the copy loop because that loop records the final value
            // of each converted element name in it.
            htSection.Clear();
            ConvertToZenDotSet zenDotSet = new ConvertToZenDotSet(cbModelNumber.SelectedItem.ToString().Replace('*', 'N'), cbModelFamily.SelectedItem.ToString(), setupMode);

            // The rest of the handler runs only if the dialog is confirmed. ConvertModelNumber and
            // the save file names are read from static properties of ConvertToZenDotSet after it
            // closes.
            if (zenDotSet.ShowDialog() == DialogResult.OK)
            {
                string modelNumber = ConvertToZenDotSet.ConvertModelNumber;

                if (intelliset != null && intelliset.RangeProtectAvailable())
                {
                    // Only these listed target model numbers cause the range protect prompt.
                    // Declining it ends the handler before the grid is read or settings change.
                    if (modelNumber == "NDK537N6LFJ2" || modelNumber == "NDK537N6LFJ3" || modelNumber == "NDKA3HN6LFJ2"
                            || modelNumber == "NDKA3HN6LFJ3" || modelNumber == "NDHD0BH00G0" || modelNumber == "NDK577N6LFJ2"
                            || modelNumber == "NDK577N6LFJ3")
                    {
                        isRemoveRP = MessageBox.Show(Res.MessageResource.ValidationForRangeProtectIntelliset + " " + ConvertToZenDotSet.ConvertModelNumber + "." + Res.MessageResource.RangeProtectIntellisetDialog, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                        if (!isRemoveRP)
                        {
                            return;
                        }
                    }
                }

                // Pulls the current grid values into the settings before the intellisets are read
                // as the source for the copy.
                GetDataGrid();

                // Replace Config related intelisets
                Dictionary<string, Hashtable> configIntelisets = SettingsManager.Setup.GetCurrentIntelisets();
                IDictionaryEnumerator confEnum = (IDictionaryEnumerator)configIntelisets.GetEnumerator();
                ArrayList arrBummyList = new ArrayList();
                // Removing from a Dictionary while enumerating it makes the next MoveNext throw,
                // so remove-moisture and RP: keys are only collected here and removed after the
                // loop.
                while (confEnum.MoveNext())
                {
                    // Keys are collected in an ArrayList here and removed in the next block.
                    if (SettingsManager.Setup.IsRemoveMoistureIntelliset(confEnum.Key.ToString()))
                    {
                        arrBummyList.Add(confEnum.Key.ToString());
                    }
                    else if (isRemoveRP && confEnum.Key.ToString().StartsWith("RP:"))
                    {
                        arrBummyList.Add(confEnum.Key.ToString());
                    }
                }

                if (arrBummyList.Count > 0)
                {
                    foreach (object item in arrBummyList)
                    {
                        configIntelisets.Remove(item.ToString());
                    }
                }

                // If configIntelisets is empty, zeroIntelliset keeps this name, and the renames
                // below leave the default intelliset's name unchanged.
                string zeroIntelliset = "STANDARD INTELLISET";
                // The file name is cleared and the new model number is set before LoadDefaultData,
                // so the following steps act on a fresh default setup for the target model.
                SettingsManager.FileName = string.Empty;
                SettingsManager.ModelNumber = ConvertToZenDotSet.ConvertModelNumber;

                SettingsManager.Setup.LoadDefaultData(ConvertToZenDotSet.ConvertModelNumber);
                confEnum = (IDictionaryEnumerator)configIntelisets.GetEnumerator();

                // Takes only the first key the enumerator yields. That intelliset takes over the
                // default intelliset created by LoadDefaultData.
                while (confEnum.MoveNext())
                {
                    zeroIntelliset = confEnum.Key.ToString();
                    break;
                }

                // Both default names are renamed to the chosen key, so the default intelliset
                // carries the first copied name under either of them.
                settingsAdapter.Setup.RenameIntelliset("STANDARD INTELLISET", zeroIntelliset);
                settingsAdapter.Setup.RenameIntelliset("INTELLISET-OFF", zeroIntelliset);

                confEnum = (IDictionaryEnumerator)configIntelisets.GetEnumerator();
                while (confEnum.MoveNext())
                {
                    // The intelliset that took over the default is skipped, so each remaining
                    // source intelliset is added once.
                    if (confEnum.Key.ToString() != zeroIntelliset)
                    {
                        string newIntelliset = confEnum.Key.ToString();
                        settingsAdapter.Setup.AddIntelliset(newIntelliset);
                    }
                }

                // Walks the new setup's intellisets, not the source ones. Each element of each
                // section is paired with the element of the same name in the source intelliset of
                // the same name.
                IDictionaryEnumerator intelEnum = (IDictionaryEnumerator)SettingsManager.Setup.GetCurrentIntelisets().GetEnumerator();
                while (intelEnum.MoveNext())
                {
                    // Updates setting manager objects

                    IDictionaryEnumerator secEnum = (intelEnum.Value as Hashtable).GetEnumerator();
                    while (secEnum.MoveNext())
                    {
                        Section currentSection = secEnum.Value as Section;
                        if (currentSection != null)
                        {
                            secElemts = currentSection.GetSectionElements();
                            for (int index = 0; index < secElemts.Length; index++)
                            {
                                ISectionElement secEle = secElemts[index];

                                // UpdateElementValue returns the same element it was given, now
                                // holding the copied or reset value, or null when no usable match
                                // exists.
                                ISectionElement elementToUpdate = UpdateElementValue(configIntelisets, secEle, intelEnum.Key.ToString());

                                if (elementToUpdate != null)
                                {
                                    // Sensor elements have their own rules. A null value becomes
                                    // the default. A "0" becomes the default, except for names
                                    // starting with RemoteSensor, where "0" becomes "3".
                                    if (currentSection.Name == "Sensors")
                                    {
                                        if (elementToUpdate.Value == null)
                                            elementToUpdate.Value = secEle.DefaultValue;
                                        else if (elementToUpdate.Value == "0" && !elementToUpdate.Name.StartsWith("RemoteSensor"))
                                            elementToUpdate.Value = secEle.DefaultValue;
                                        else if (elementToUpdate.Name.StartsWith("RemoteSensor") && elementToUpdate.Value == "0")
                                            elementToUpdate.Value = "3";
                                    }
                                    else if (elementToUpdate.Name == "LoggingInterval")
                                        elementToUpdate.Value = Convert.ToString(Convert.ToInt32(elementToUpdate.Value) + 1);
                                }

                                if (elementToUpdate != null && elementToUpdate.Value != null)
                                {
                                    // The range check is skipped when both bounds are "0".
                                    // Otherwise an integer value outside the bounds that is not
                                    // the default is replaced by the default. Parsing uses
                                    // Utilities.culture and throws if a value is not an integer.
                                    if (elementToUpdate.Type == DataTypes.EnumVisibleDesc.ToString())
                                    {
                                        if (!(secEle.MinValue == "0" && secEle.MaxValue == "0"))
                                        {
                                            int SETValue = Int32.Parse(elementToUpdate.Value, Utilities.culture);
                                            int DefValue = Int32.Parse(secEle.DefaultValue, Utilities.culture);
                                            int minValue = Int32.Parse(secEle.MinValue, Utilities.culture);
                                            int maxValue = Int32.Parse(secEle.MaxValue, Utilities.culture);

                                            if (SETValue < minValue || SETValue > maxValue)
                                            {
                                                if (SETValue != DefValue)
                                                {
                                                    elementToUpdate.Value = elementToUpdate.DefaultValue;
                                                }
                                            }
                                        }
                                    }
                                    if (elementToUpdate.Type == DataTypes.EnumDTNumeric.ToString() || elementToUpdate.Type == DataTypes.EnumDecimalInteger.ToString()
                                        || elementToUpdate.Type == DataTypes.EnumDTTime.ToString() || elementToUpdate.Type == DataTypes.EnumTime.ToString()
                                        || elementToUpdate.Type == DataTypes.EnumForPC.ToString() || elementToUpdate.Type == DataTypes.EnumInteger.ToString()
                                        || elementToUpdate.Type == DataTypes.EnumNumber.ToString())
                                    {
                                        // Numeric-like types get the same bounds check in double
                                        // form. As above, it is skipped when both bounds are "0",
                                        // and an out-of-range value that is not the default is
                                        // reset to the default.
                                        if (!(secEle.MinValue == "0" && secEle.MaxValue == "0"))
                                        {
                                            double setVal = Double.Parse(elementToUpdate.Value, Utilities.culture);
                                            double defVal = Double.Parse(secEle.DefaultValue, Utilities.culture);
                                            double minVal = Double.Parse(secEle.MinValue, Utilities.culture);
                                            double maxVal = Double.Parse(secEle.MaxValue, Utilities.culture);

                                            if (elementToUpdate.Name == "RangeProtectMinTemp" || elementToUpdate.Name == "RangeProtectMaxTemp")
                                            {
                                                // These two values are scaled before the bounds
                                                // test. For example, a stored 180 is compared as 180
                                                // / 3 - 40 = 20.
                                                setVal = setVal / 3 - 40;
                                            }

                                            if (setVal < minVal || setVal > maxVal)
                                            {
                                                if (setVal != defVal)
                                                {
                                                    elementToUpdate.Value = elementToUpdate.DefaultValue;
                                                }
                                            }
                                        }
                                    }
                                    // Add to remove the data integrity error on SD card sync
                                    if (htSection.Contains(elementToUpdate.Name))
                                    {
                                        // htSection is keyed by element name only. If the same
                                        // name appears in several intellisets or sections, the
                                        // last value processed wins.
                                        htSection[elementToUpdate.Name] = elementToUpdate.Value;
                                    }
                                    else
                                    {
                                        htSection.Add(elementToUpdate.Name, elementToUpdate.Value);
                                    }

                                    // The array slot is assigned the returned element, so the
                                    // section array holds the updated value.
                                    secElemts[index] = elementToUpdate;
                                }
                                // A sensor element with no usable source match is set to its
                                // default. Its name is added to htSection only if no earlier
                                // intelliset already recorded it.
                                if (elementToUpdate == null && currentSection.Name == "Sensors")
                                {
                                    if (!htSection.Contains(secEle.Name))
                                    {
                                        htSection.Add(secEle.Name, secEle.DefaultValue);
                                        secEle.Value = secEle.DefaultValue;
                                        secElemts[index] = secEle;
                                    }
                                }
                            }
                        }
                    }
                }

                // Writes the converted setup to the chosen file as an export for the new model.
                // The settings are then reloaded from that file.
                SettingsManager.Setup.WriteSetup(ConvertToZenDotSet.ConvertSaveFileName, ConvertToZenDotSet.ConvertModelNumber, EnumSetupModes.Export);
                SettingsManager.FileName = ConvertToZenDotSet.ConvertSaveFileName;
                // glIsConvertingModel is true only during the two LoadSettings calls.
                // DotSetFileName is set between them, so only the second load sees it.
                Utilities.glIsConvertingModel = true;
                LoadSettings();
                SettingsManager.FileName = ConvertToZenDotSet.ConvertSaveFileName;
                DotSetFileName = ConvertToZenDotSet.ConvertSaveFileName;
                LoadSettings();
                Utilities.glIsConvertingModel = false;
                // With card configuration selected, the file name labels keep their previous text.
                if (!rbCardConfiguration.Checked)
                {
                    lvstrLoadedFileName = ConvertToZenDotSet.ConvertSaveActualFileName;
                    lblCurrentFile.Text = string.Format("{0}: {1}", Res.ControlResource.CurrentFile, lvstrLoadedFileName);
                    txtSettingsFileName.Text = ConvertToZenDotSet.ConvertSaveFileName;
                }
                // The summary dialog opens only if at least one value was reset. It lists each
                // reset value from paramRangeValues and sensorOffValues.
                if (paramRangeValues.Count > 0 || sensorOffValues.Count > 0)
                {
                    new UI.Dialog.DotSetConversionInfo(configModelNumber, cbModelNumber.SelectedItem.ToString().Replace('*', 'N'), paramRangeValues, sensorOffValues, UI.Dialog.DotSetConversionInfo.LaunchMode.ConversionMode).ShowDialog();
                }
                MessageBox.Show(Res.MessageResource.SaveSuccesfullMessage, Renritia.Common.Resources.ControlResource.Intelliset, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Sets the export element value.
        /// </summary>
        /// <param name="advIntelDict">The adv intel dict.</param>
        /// <param name="element">The element.</param>
        /// <param name="curIntelsetName">Name of the cur intelset.</param>
        /// <returns>
        /// Returns ISectionElement
        /// </returns>
        private ISectionElement UpdateElementValue(Dictionary<string, Hashtable> advIntelDict, ISectionElement element, string curIntelsetName)
        {
            // Stays null when no intelliset matches curIntelsetName, when no element in it has the
            // same name, or when the given element is disabled, invisible or named
            // RangeProtectMinTemp. The caller treats null as "no source value".
            ISectionElement newElement = null;
            IDictionaryEnumerator intelEnum = (IDictionaryEnumerator)advIntelDict.GetEnumerator();
            while (intelEnum.MoveNext())
            {
                // Every intelliset is scanned, but only the one whose key equals curIntelsetName
                // is searched. The first matching element in any of its sections returns at once.
                if (intelEnum.Key.ToString() == curIntelsetName)
                {
                    IDictionaryEnumerator secEnum = (intelEnum.Value as Hashtable).GetEnumerator();
                    while (secEnum.MoveNext())
                    {
                        Section currentSection = secEnum.Value as Section;
                        if (currentSection != null)
                        {
                            ISectionElement[] elements = currentSection.GetSectionElements();
                            if (elements != null)
                            {

                                // The foreach casts each element to SectionElement, which the
                                // language enforces at run time. GetEnumValue and the Text and
                                // Unit reads below use that element.
                                foreach (SectionElement tempElement in elements)
                                {
                                    if (tempElement.Name == element.Name && element.Enable && element.Name != "RangeProtectMinTemp" && element.Visible)
                                    {
                                        // A visible source sensor stored as "0" is switched back
                                        // to the target's default, except for RemoteSensor names.
                                        // The old and new enum texts are recorded as "old|new",
                                        // keyed by the element's Text, once per Text.
                                        if (currentSection.Name == "Sensors" && tempElement.Value == "0" && tempElement.Visible && !tempElement.Name.StartsWith("RemoteSensor"))
                                        {
                                            if (!sensorOffValues.ContainsKey(tempElement.Text))
                                            {
                                                string sensorValue = tempElement.GetEnumValue(tempElement.Value) + "|" + ((SectionElement)element).GetEnumValue(element.DefaultValue);
                                                sensorOffValues.Add(tempElement.Text, sensorValue);
                                            }
                                            element.Value = element.DefaultValue;
                                            element.UseForAllIntellisets = tempElement.UseForAllIntellisets;
                                            element.WriteOnCard = tempElement.WriteOnCard;
                                            return element;
                                        }
                                        else
                                        {

                                            // Lockout elements and blank values skip the range
                                            // test and go straight to the plain copy below.
                                            if (!tempElement.Name.Contains("Lockout") && !string.IsNullOrEmpty(tempElement.Value) && !string.IsNullOrEmpty(tempElement.Value.Trim()))
                                            {
                                                double value = 0;
                                                double minValue = 0;
                                                double maxValue = 0;
                                                double defValue = 0;

                                                // Bounds that fail to parse stay 0. If both bounds
                                                // end up equal, the minValue != maxValue test below
                                                // disables range resetting for that element.
                                                double.TryParse(element.MinValue, out minValue);
                                                double.TryParse(element.MaxValue, out maxValue);
                                                double.TryParse(element.DefaultValue, out defValue);
                                                if (double.TryParse(tempElement.Value, out value))
                                                {
                                                    if (value < minValue || value > maxValue)
                                                    {
                                                        // A value is reset only when it is outside the
                                                        // bounds, differs from the default, and the bounds
                                                        // differ. For example, value 12 with bounds 0 and 10
                                                        // and default 5 is recorded as "12 U|0 - 10 U|5 U",
                                                        // where U is the unit, and is then set to 5.
                                                        if (value != defValue && minValue != maxValue)
                                                        {
                                                            if (!paramRangeValues.ContainsKey(tempElement.Text))
                                                            {
                                                                string rangeValue = tempElement.Value + " " + tempElement.Unit + "|" + element.MinValue + " - " + element.MaxValue + " " + tempElement.Unit + "|" + element.DefaultValue + " " + tempElement.Unit;
                                                                paramRangeValues.Add(tempElement.Text, rangeValue);
                                                                element.Value = element.DefaultValue;
                                                                element.UseForAllIntellisets = tempElement.UseForAllIntellisets;
                                                                element.WriteOnCard = tempElement.WriteOnCard;
                                                                return element;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // Every returned element also takes the
                                            // UseForAllIntellisets and WriteOnCard flags from the
                                            // source element, not only the value.
                                            element.Value = tempElement.Value;
                                            element.UseForAllIntellisets = tempElement.UseForAllIntellisets;
                                            element.WriteOnCard = tempElement.WriteOnCard;
                                            return element;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return newElement;
        }

        /// <summary>
        /// Set Tooltip for Evap
        /// </summary>
        private void SetToolTipForEvap()
        {
            // Builds one line per item that applies: C2 and C3 evap values when they are
            // non-empty, and DataTrak and IntelliSet when their status equals the localized
            // "Installed" text for the current UI culture. With nothing to show, the tooltip is
            // set to an empty string.
            StringBuilder sbToolTip = new StringBuilder();
            if (!string.IsNullOrEmpty(c2Evap))
            {
                sbToolTip.Append("C2Evap : " + c2Evap + "\n");
            }
            if (!string.IsNullOrEmpty(c3Evap))
            {
                sbToolTip.Append("C3Evap : " + c3Evap + "\n");
            }
            if (DataTrackInstalled.Equals(Renritia.Common.Resources.ElementResource.ResourceManager.GetString("Installed", System.Threading.Thread.CurrentThread.CurrentUICulture)))
            {
                sbToolTip.Append("DataTrak : " + Renritia.Common.Resources.ElementResource.ResourceManager.GetString("Installed", System.Threading.Thread.CurrentThread.CurrentUICulture) + "\n");
            }
            if (IntellisetInstalled.Equals(Renritia.Common.Resources.ElementResource.ResourceManager.GetString("Installed", System.Threading.Thread.CurrentThread.CurrentUICulture)))
            {
                // The IntelliSet line is last and has no trailing newline.
                sbToolTip.Append("IntelliSet : " + IntellisetInstalled);
            }

             tlTipEvap.SetToolTip(btnAdditionalInfo, sbToolTip.ToString());
        }

        /// <summary>
        /// Reset Cust Op Mode's labelText from Additional Info Dlg
        /// </summary>
        private void ResetCustOpModeValues()
        {
            // These are static fields on PropertyHandlers, so clearing them resets the customer
            // operating mode texts for any code that reads them, not just for this form.
            Renritia.Common.PropertyHandlers.strPerishOffTimeVal = string.Empty;
            Renritia.Common.PropertyHandlers.strPerishOffTimeLock = string.Empty;
            Renritia.Common.PropertyHandlers.strPerishOverrideTempVal = string.Empty;
            Renritia.Common.PropertyHandlers.strPerishOverrideTempLock = string.Empty;
            Renritia.Common.PropertyHandlers.strFrozenOffTimeVal = string.Empty;
            Renritia.Common.PropertyHandlers.strFrozenOffTimeLock = string.Empty;
            Renritia.Common.PropertyHandlers.strFrozenOverrideTempVal = string.Empty;
            Renritia.Common.PropertyHandlers.strFrozenOverrideTempLock = string.Empty;
            Renritia.Common.PropertyHandlers.strEcoModeVal = string.Empty;
            Renritia.Common.PropertyHandlers.strEcoModeLock = string.Empty;
            Renritia.Common.PropertyHandlers.strHighSpeedVal = string.Empty;
        }

        private void dgvEvents_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Called when [dg v1 data error].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewDataErrorEventArgs"/> instance containing the event data.</param>
        private void dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Sets Cancel for every data error the grid reports, whatever the sender or cell.
            e.Cancel = true;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not during finalization.
            // base.Dispose runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
