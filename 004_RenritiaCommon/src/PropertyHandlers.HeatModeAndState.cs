using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using Resources = Renritia.Common.Resources;
using Renritia.ControlLibrary;
using System.Drawing;

namespace Renritia.Common
{
    /// <summary>
    /// This sealed class handles the event which is raised when an control gets focus after the user selects the particular control
    /// </summary>
    public sealed partial class PropertyHandlers
    {
        public static Hashtable trueTable = new Hashtable();
        public static Hashtable falTable = new Hashtable();
        /// <summary>
        /// This method is invoked when end user has changed the Supply Air Heat mode
        /// </summary>
        /// <param name="context">Context class containing the information about different controls - Datagrid control, Datagrid View row etc</param>
        public void SupplyAirHeatModeChange(Context context)
        {
            //Retrieving the activated row from the context passed
            DataGridViewRow row = context.Control as DataGridViewRow;
            //Retrieving the datagrid from the Datagrid row
            DataGridView dataGrid = row.DataGridView;
            //Initializing the datagrid editing control
            string cellName = string.Empty;

            if (!String.IsNullOrEmpty(columnValue))
            {
                cellName = columnValue;
            }
            cellName = dataGrid.Name + cellName;


            var value = row.Cells[cellName].Tag;
            ISectionElement element = context.Element;
            SectionElement se = context.Element as SectionElement;
            DataGridViewRow currentRow = GetRow(dataGrid, element.Name);
            CustomDataGridViewTextBoxCell cell = currentRow.Cells[cellName] as CustomDataGridViewTextBoxCell;
            DataGridViewCell CellValue = currentRow.Cells[cellName];

            string strMin = context.Element.MinValue;
            string strMax = context.Element.MaxValue;

            float minValue = ConvertTemperatureValue(se, ref strMin, false);
            float maxValue = ConvertTemperatureValue(se, ref strMax, false);

            minValue = RoundUpToIncrement(se, minValue);
            maxValue = RoundUpToIncrement(se, maxValue);
            float increment = 0;
            float.TryParse(context.Element.Increment.ToString(), System.Globalization.NumberStyles.Number, Utilities.culture, out increment);
            CellValue.ErrorText = string.Empty;
            if (CellValue.EditedFormattedValue.ToString() != "Off" && CellValue.Value.ToString() != "Off")
            {
                float cellValue;
                float.TryParse(CellValue.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""), System.Globalization.NumberStyles.Number, Utilities.culture, out cellValue);
                if (cellValue < minValue || cellValue > maxValue)
                    CellValue.ErrorText = String.Format(Resources.MessageResource.MinMaxValue, minValue, maxValue, context.Element.Unit);
                else if ((increment == 0.5 || increment == 0.5f) && (cellValue != minValue) && !isFloatIncrement(0.5f, cellValue))
                    cell.ErrorText = Resources.MessageResource.ValidationForIncrementsOfPoint5ValueChange;
                else if ((increment == 0.1 || increment == 0.1f) && cellValue != minValue && !isFloatIncrement(0.1f, cellValue))
                    cell.ErrorText = string.Empty;
                else if ((increment == 1 || increment == 1f) && cellValue != minValue && !isFloatIncrement(1f, cellValue))
                    cell.ErrorText = Resources.MessageResource.ValidationForIncrementsOf1ValueChange;
            }
            if (cell.Checked)
            {
                CellValue.Value = "Off";
            }

            cell.StoredValue = minValue.ToString();
        }


        #region Handler Methods

        /// <summary>
        /// This method is invoked when end user has changed the Low Ambient value
        /// </summary>
        /// <param name="context">Context class containing the information about different controls - Datagrid control, Datagrid View row etc</param>
        public void OnLowAmbientValueChanged(Context context)
        {
            //Retrieving the element for which the handler is to be executed
            ISectionElement element = context.Element;
            //Retrieving the activated row from the Context
            DataGridViewRow activatedRow = context.Control as DataGridViewRow;
            //Retrieving the datagrid from the Row
            DataGridView dataGrid = activatedRow.DataGridView;

            //Creating keys using which the cell value has to be retrieved
            var cellName = dataGrid.Name + "Value";
            var cellElement = dataGrid.Name + "Element";
            var columnName = dataGrid.Columns[0].Name;
            //retrieving the comobobox cell from the data grid view 
            var comboBoxCell = dataGrid[cellName, activatedRow.Index] as DataGridViewComboBoxCell;
            //Retrieving all the element mapped with an element mapper 
            string[] elements = element.ElementMap.Split(",".ToCharArray());
            if (elements != null)
            {
                //looping through the array containing mapped elements
                foreach (string name in elements)
                {
                    //Retriving the element from the context
                    var hostElement =
                        context.ElementMapper[name];
                    //Retrieving  the control corresponding to the element from the context
                    var tRow = context.ControlMapper[name] as DataGridViewRow;
                    if (tRow != null && comboBoxCell != null)
                    {
                        if (comboBoxCell.EditedFormattedValue.ToString() == "Winter")
                        {
                            tRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                            tRow.ReadOnly = true;
                            tRow.Cells[cellElement].ReadOnly = true;
                            tRow.Cells[columnName].ReadOnly = true;
                        }
                        else
                        {
                            tRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                            tRow.ReadOnly = false;
                            tRow.Cells[cellElement].ReadOnly = false;
                            tRow.Cells[columnName].ReadOnly = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is invoked when end user has changed the Second Battery value
        /// </summary>
        /// <param name="context">Context class containing the information about different controls - Datagrid control, Datagrid View row etc</param>
        public void SecondBatteryValueChange(Context context)
        {
            //Retrieving the element from the context
            ISectionElement element = context.Element;
            //Retrieving the activated row from the context
            DataGridViewRow activatedRow = context.Control as DataGridViewRow;
            //Retrieving the datagridfrom the activated row
            DataGridView dataGrid = activatedRow.DataGridView;
            //Creating key using which the Cell value is retrieved
            var value = "Value";
            var cellValue = dataGrid.Name + value;
            //Retrieving the combobox cell from the data grid
            var comboBoxCell = dataGrid[cellValue, activatedRow.Index] as DataGridViewComboBoxCell;
            ////Retrieving all the mapped elements from the element mapper
            string[] elements = element.ElementMap.Split
                (",".ToCharArray());
            if (elements != null)
            {
                //looping through all the mapped element in the array
                foreach (string name in elements)
                {
                    //Retrieving the mapped element from the context
                    var hostElement =
                        context.ElementMapper[name];
                    //Retrieving the row as control for corresponding element from the context
                    var tRow = GetRow(dataGrid, name);
                    if (tRow != null && comboBoxCell != null)
                    {
                        if (comboBoxCell.EditedFormattedValue.ToString() == "On")
                        {
                            tRow.Visible = true;
                            tRow.Tag = true;
                        }
                        else
                        {
                            tRow.Visible = false;
                            tRow.Tag = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is invoked when end user has changed the Unloader value
        /// </summary>
        /// <param name="context">Context class containing the information about different controls - Datagrid control, Datagrid View row etc</param>

        public void UnloaderValueChange(Context context)
        {
            //Retrieving the element from the context
            ISectionElement element = context.Element;
            //Retrieving the activated row from the context
            DataGridViewRow activatedRow = context.Control as DataGridViewRow;
            //Retrieving the datagrid from the row
            DataGridView dataGrid = activatedRow.DataGridView;
            //Creating key using which the Cell value is retrieved
            var value = "Value";
            var cellValue = dataGrid.Name + value;
            var comboBoxCellValue = dataGrid[cellValue, activatedRow.Index];
            ISectionElement hostElement = null;

            //Retrieving the combobox cell from the data grid
            var comboBoxCell = comboBoxCellValue as DataGridViewComboBoxCell;
            DataGridViewRow tRow = null;


            ////Retrieving all the mapped elements from the element mapper
            if (element.ElementMap != null)
            {
                string[] elements = element.ElementMap.Split
                    (",".ToCharArray());
                if (elements != null && element.Visible)
                {
                    //looping through all the mapped element in the array
                    foreach (string name in elements)
                    {
                        //Retrieving the mapped element from the context
                        hostElement = context.ElementMapper[name];
                        //Retrieving the row as control for corresponding element from the context
                        tRow = GetRow(dataGrid, name);
                        var comboBoxCellElementValue = tRow != null ? tRow.Cells[cellValue] : null;
                        if (tRow != null && comboBoxCell != null)
                        {
                            if (comboBoxCell.EditedFormattedValue.ToString() == "Installed")
                            {
                                tRow.Visible = true;
                                tRow.Tag = true;
                                {
                                    if (SetupMode != Enumerations.EnumSetupModes.DataMicroprocessorSetup)
                                    {
                                        hostElement.Value = "1";
                                        comboBoxCellElementValue.Value = "B";
                                    }
                                }
                            }
                            else
                            {
                                tRow.Visible = false;
                                tRow.Tag = false;
                                hostElement.Value = "0";
                                comboBoxCellElementValue.Value = "C";
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// This method is invoked when end user has changed the Region value
        /// </summary>
        /// <param name="context">Context class containing the information about different controls - Datagrid control, Datagrid View row etc</param>
        public void RegionValueChanged(Context context)
        {
            //Retrieving the element from the context
            ISectionElement element = context.Element;
            //Retrieving the activated row from the context
            DataGridViewRow activatedRow = context.Control as DataGridViewRow;
            //Retrieving the activated row from the datagrid
            DataGridView dataGrid = activatedRow.DataGridView;
            //Creating key using which the Cell value is retrieved
            var value = "Value";
            var cellValue = dataGrid.Name + value;
            //Retrieving the combobox cell from the data grid
            var comboBoxCell = dataGrid[cellValue, activatedRow.Index] as DataGridViewComboBoxCell;

            DataGridViewRow tRow;

            //Retrieving all the mapped elements from the element mapper
            string[] elements = element.ElementMap.Split
                (",".ToCharArray());
            Dictionary<string, object> hashTable = context.ControlMapper;
            if (elements != null)
            {
                // looping through all the mapped element in the array
                foreach (string name in elements)
                {
                    //Retrieving the control corresopndding to the mapped element
                    tRow = hashTable[name] as DataGridViewRow;
                    if (tRow != null && comboBoxCell != null)
                    {
                        if (comboBoxCell.EditedFormattedValue.ToString() == "NAO")
                        {
                            tRow.Visible = true;
                            tRow.Tag = true;
                            if ((name == "DisplayLock") || name == "DisplayLockOverride")
                            {
                                tRow.Visible = false;
                                tRow.Tag = false;
                            }
                        }
                        else
                        {
                            tRow.Visible = false;
                            tRow.Tag = false;
                            if ((name == "DisplayLock") || name == "DisplayLockOverride")
                            {
                                tRow.Visible = true;
                                tRow.Tag = true;
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #region Variable Declaration
        private static string preVal = String.Empty;
        public static string strPerishOffTimeVal = String.Empty;
        public static string strPerishOffTimeLock = String.Empty;
        public static string strPerishOverrideTempVal = String.Empty;
        public static string strPerishOverrideTempLock = String.Empty;
        public static string strFrozenOffTimeVal = String.Empty;
        public static string strFrozenOffTimeLock = String.Empty;
        public static string strFrozenOverrideTempVal = String.Empty;
        public static string strFrozenOverrideTempLock=String.Empty;
        public static string strEcoModeVal = String.Empty;
        public static string strEcoModeLock = String.Empty;
        public static string strHighSpeedVal = String.Empty;

        private static Hashtable hourTable = new Hashtable();
        private static Hashtable cycleTable = new Hashtable();
        private static Hashtable daysTable = new Hashtable();
        private static bool isOperatingModeSelectionMessageShow = false;
        private static String strLastSelectedOpMode = string.Empty;
        private static bool _isNumOfRemPanelsInstalled = false;
        private static bool isDoorSwitchInstalled = false;
        private static bool isRemoteSwitch1Installed = false;
        private static bool isRemoteSwitch2Installed = false;
        private static bool isRemoteSwitch3Installed = false;
        private static bool isRemoteSwitch4Installed = false;

        public static Boolean isFreshProtectOff = false;
        public static Boolean isFreshProtectA = false;
        public static Boolean isProductFreshOff = true;
        public static Boolean isStdIntelliset = false;
        public static Boolean isPFreshChanged = false;
        public static Boolean isStdIntellisetPLockout = false;
        public static Boolean blnLoadIntelliset = false;
        public static Boolean blnSetFPReadOnly = false;
        public static Hashtable objHash = new Hashtable();
        public static bool isProductShieldShow = false;
        private static bool doorSwitchOnShow = false;
        private static bool isEngineOilPressShutdownShow = false;
        private static bool isHighEngineTempShutdownShow = false;
        #endregion
    }
}
