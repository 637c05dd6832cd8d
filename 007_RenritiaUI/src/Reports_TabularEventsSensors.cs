/*
 * Shows one day of recorded sensor readings and events from CData.TabularViewTable in a read-only
 * grid, and exports a day or a whole range to delimited text. On load the table is built, the
 * current day is chosen and PopulateData rebuilds the grid's columns and rows. Only sensors and
 * events that SensorFilter and EventFilter allow are shown. Raw values are converted to the
 * temperature and pressure units picked in Members. m_CurrentDateIndex and m_CurrentDate are
 * always changed together: the index selects the shown day in ActualDateList, and the virtual date
 * is the key into CData.VirtualDateRowDict. Each grid row's Tag holds its virtual time.
 * Synchronized scrolling uses that Tag to swap OLE Automation date values with MainForm, calling
 * back onto the UI thread from short worker threads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;
using Renritia.UI.Reports;

namespace Renritia.UI
{
	/// <summary>
	/// A report window docked in MainForm. Its Tag string identifies it to the dock manager, to
	/// MainForm.FocusedReport and to MainForm.UpdateScroll.
	/// </summary>
	public class Reports_TabularEventsSensors : BaseForm
	{
		/// <summary>
		/// Used by UpdateScrollThreadStart to call itself again on the UI thread.
		/// </summary>
		public delegate void UpdateUIHandler();

		/// <summary>
		/// Used by SyncScrollWithThread. Its argument must be an object[] whose first element is a
		/// boxed double holding an OLE Automation date.
		/// </summary>
		public delegate void UpdateUIHandlerWithThread(object objParam);

		/// <summary>
		/// The same height, 40, that PopulateData gives the column headers, which show the acronym
		/// and the unit on two lines.
		/// </summary>
		private const int ColumnHeight = 40;

		/// <summary>
		/// The virtual date of the shown day. It looks up the day's first table row in
		/// VirtualDateRowDict and also starts the export's day-change tracking.
		/// </summary>
		private DateTime m_CurrentDate;

		private const string OUT_OF_RANGE = "Out of Range";

		private const string BREAK = "Break";

		/// <summary>
		/// Index of the shown day. VirtDateList and ActualDateList are both read at this index, so
		/// it must be valid for both.
		/// </summary>
		private int m_CurrentDateIndex;

		private MainForm mainForm;

		/// <summary>
		/// Becomes true once the user has selected a row. From then on GetConfigDateTime returns
		/// configDateTime instead of the first row's time.
		/// </summary>
		private bool configDateSet;

		private DateTime configDateTime;

		/// <summary>
		/// Refilled by CData.GetModelNumbers on every PopulateData. In its first table, column 0
		/// holds a model number and column 1 a start time as an OLE Automation date.
		/// </summary>
		private DataSet dsModelNos;

		private IContainer components;

		private ToolStrip toolStrip1;

		private ToolStripLabel tslCurrentDate;

		private ToolStripTextBox tsbCurrentDate;

		private ToolStripButton tsbStartDate;

		private ToolStripButton tsbLeft;

		private ToolStripButton tsbRight;

		private ToolStripButton tsbEndDate;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripLabel tslFilePath;

		private ToolStripTextBox tsbFilePath;

		private TableLayoutPanel tableLayoutPanel1;

		private DataGridView dgv_TabEventsSensors;

		private ToolStripButton tsbAcronymListOn;

		private ToolStripSeparator toolStripSeparator2;

		private DataGridViewTextBoxColumn colTime;

		private Label lblDealerVersion;

		/// <summary>
		/// The actual calendar day being shown, read from the list parallel to VirtDateList.
		/// </summary>
		public DateTime currentDate => CData.ActualDateList[m_CurrentDateIndex];

		public Reports_TabularEventsSensors(MainForm mainForm)
		{
			InitializeComponent();
			this.mainForm = mainForm;
			// This Tag string is used as the key for the dock window lookup and as the report name
			// passed to MainForm.
			this.Tag = "TextView_TabularView";
			// The red "Dealer Version" label is shown only for the SelbeRelDealer installation
			// type.
			lblDealerVersion.Visible = Members.InstalledApplicationType == ApplicationType.SelbeRelDealer;
		}

		[DllImport("shell32.dll", EntryPoint = "ShellExecute")]
		private static extern long ShellExecute(int hWnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, long nShowCmd);

		/// <summary>
		/// Win32 call that makes the named printer the system default. SetLastError lets a caller
		/// read the error code after a false result.
		/// </summary>
		[DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool SetDefaultPrinter(string szPrinter);

		/// <summary>
		/// Entire file mode starts at the first virtual date. The other modes start at the filter's
		/// FromDate.
		/// </summary>
		private void SetVirtualCurrentDate()
		{
			if (CData.DateFilter.DateFilterType != DateFilterType.AllDate)
			{
				m_CurrentDate = CData.DateFilter.FromDate;
				// GetIndexOfDate maps the filter's start onto the shared date index.
				m_CurrentDateIndex = CData.GetIndexOfDate(CData.DateFilter.FromDate);
			}
			else
			{
				m_CurrentDateIndex = 0;
				m_CurrentDate = CData.VirtDateList[m_CurrentDateIndex];
			}
		}

		/// <summary>
		/// Columns cannot be sorted, so grid rows stay in table order. SyncScroll's forward scan
		/// for the first row at or after a time relies on that order.
		/// </summary>
		private void OndgvTabEventsSensorsColumnAdded(object sender, DataGridViewColumnEventArgs e)
		{
			e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
		}

		/// <summary>
		/// The steps run in order: hook the column handler before any column is added, build the
		/// table, pick the day, then fill the grid. The scroll to a stored sync time comes last,
		/// because it needs the filled rows.
		/// </summary>
		private void ReportsTabularEventsSensorsLoad(object sender, EventArgs e)
		{
			Localize();
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			dgv_TabEventsSensors.ColumnAdded += OndgvTabEventsSensorsColumnAdded;
			// Invoke runs CData.LoadDataTableForTabularView synchronously on this form's thread,
			// so the table exists before SetVirtualCurrentDate reads the date lists.
			MainForm.LoadTableDelegate method = CData.LoadDataTableForTabularView;
			Invoke(method);
			SetVirtualCurrentDate();
			PopulateData();
			// A sync time of 0.0 means no position has been stored yet, so the view stays on its
			// first row.
			if (UIManager.SynchronizedScroll && UIManager.SyncScrollDateTime != 0.0)
			{
				SyncScroll(UIManager.SyncScrollDateTime);
			}
			Cursor.Current = current;
		}

		public override void Localize()
		{
			AuditHandler.Trace("Enter: Reports_TabularEventsSensors_Localize");
			// The colTime column is looked up by name. It exists from InitializeComponent, and
			// PopulateData adds the same column object back after clearing, so the header set here
			// is kept.
			string empty = "colTime";
			Text = ControlResource.Reports_TabularEventsSensors_Title;
			tslCurrentDate.Text = ControlResource.Reports_TabularEventsSensors_CurrenyDate + ":";
			tslFilePath.Text = ControlResource.Reports_TabularEventsSensors_FilePath + ":";
			// The button names the action its next click takes: while the acronym list is off it
			// offers "On".
			if (UIManager.AcronymListOff)
			{
				tsbAcronymListOn.Text = ControlResource.Reports_GraphView_BtnAcronymListOn;
			}
			else
			{
				tsbAcronymListOn.Text = ControlResource.Reports_GraphView_BtnAcronymListOff;
			}
			tsbStartDate.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipStartDate;
			tsbEndDate.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipEndDate;
			tsbLeft.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipPreviousDate;
			tsbRight.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipNextDate;
			dgv_TabEventsSensors.Columns[empty].HeaderText = ControlResource.Reports_TabularEventsSensors_TimeColumn;
			AuditHandler.Trace("Enter: Reports_TabularEventsSensors_Localize");
		}

		public void UpdateView()
		{
			// In date range mode (and FromSelDate), a current date outside the filter is reset to
			// FromDate. Entire file mode keeps the current index. The table is reloaded before the
			// grid is rebuilt.
			if (CData.DateFilter.DateFilterType == DateFilterType.DateRange || CData.DateFilter.DateFilterType == DateFilterType.FromSelDate)
			{
				if (m_CurrentDate < CData.DateFilter.FromDate || m_CurrentDate > CData.DateFilter.ToDate)
				{
					m_CurrentDate = CData.DateFilter.FromDate;
					m_CurrentDateIndex = CData.GetIndexOfDate(CData.DateFilter.FromDate);
				}
			}
			// The table is rebuilt first, because PopulateData only reads CData.TabularViewTable.
			CData.LoadDataTableForTabularView();
			PopulateData();
		}

		/// <summary>
		/// Returns the last second of the current virtual day, which is the next virtual date minus
		/// one second: a next day starting at 00:00:00 gives 23:59:59. On the last day it uses
		/// CData.EndDate in entire file mode, or the filter's ToDate in other modes.
		/// </summary>
		private DateTime GetEndDate()
		{
			DateTime result = default(DateTime);
			if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
			{
				if (m_CurrentDateIndex == CData.VirtDateList.Count - 1)
				{
					result = CData.EndDate;
				}
				else
				{
					// Example: if the next virtual date is 2nd 00:00:00, the current day ends at
					// 1st 23:59:59.
					DateTime dateTime = CData.VirtDateList[m_CurrentDateIndex + 1];
					result = dateTime.AddSeconds(-1.0);
				}
			}
			else if (CData.GetIndexOfDate(CData.DateFilter.ToDate) == m_CurrentDateIndex)
			{
				result = CData.DateFilter.ToDate;
			}
			else
			{
				DateTime dateTime = CData.VirtDateList[m_CurrentDateIndex + 1];
				result = dateTime.AddSeconds(-1.0);
			}
			return result;
		}

		/// <summary>
		/// Wraps a unit in parentheses and maps it to the chosen display unit. With Celsius, "°C"
		/// gives "(C)" for the grid and "(°C)" for export. With kPa chosen, any "psig" unit gives
		/// "(kpa)". Other units are wrapped unchanged, so an empty unit gives "()". A psig unit
		/// with a pressure setting outside the three listed also gives "()".
		/// </summary>
		private string GetUnit(string sensorUnit, bool export)
		{
			string text = "(";
			if (sensorUnit.Contains("°"))
			{
				if (export)
				{
					text += "°";
				}
				if (Members.TemperatureUnit == Temperature.CELSIUS)
				{
					text += "C";
				}
				else
				{
					text += "F";
				}
			}
			else if (sensorUnit.ToLowerInvariant().Contains("psig"))
			{
				if (Members.PressureUnit == Pressure.PSIG)
				{
					text += "psig";
				}
				else if (Members.PressureUnit == Pressure.KPa)
				{
					text += "kpa";
				}
				else if (Members.PressureUnit == Pressure.BARS)
				{
					text += "bars";
				}
			}
			else
			{
				text += sensorUnit;
			}
			text += ")";
			return text;
		}

		/// <summary>
		/// Rebuilds the grid for the day at m_CurrentDateIndex. It has two passes. The first makes
		/// one grid column per shown table column. The second walks the table rows from the day's
		/// first row and fills cells, with a separate counter for the grid column index. Both
		/// passes must skip the same table columns so that counter lines up with the headers. A row
		/// is kept only if it shows a visible event or a parsed non-setpoint number; otherwise it
		/// is removed at the end.
		/// </summary>
		private void PopulateData()
		{
			Cursor current = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			// dt is the actual calendar day. Rows are accepted only while their Actual Date Time
			// falls on the same year, month and day.
			DateTime dt = CData.ActualDateList[m_CurrentDateIndex];
			if (Members.DateUnit == Date.DDMMYYYY)
			{
				tsbCurrentDate.Text = dt.ToString("dd-MM-yyyy");
			}
			else
			{
				tsbCurrentDate.Text = dt.ToString("MM-dd-yyyy");
			}
			// If no file name is set, the previous path text is kept.
			if (!string.IsNullOrEmpty(CData.FileName))
			{
				tsbFilePath.Text = CData.FileName;
			}
			// Under Mono a tool strip text box keeps the width it had before its text was set: the
			// strip is laid out again, and each box takes the width of its text.
			toolStrip1.PerformLayout();
			tsbCurrentDate.Size = tsbCurrentDate.Size;
			tsbFilePath.Size = tsbFilePath.Size;
			// Clearing the columns removes colTime too. The first pass adds the same object back,
			// so its frozen state, width and localized header are kept.
			dgv_TabEventsSensors.Rows.Clear();
			dgv_TabEventsSensors.Columns.Clear();
			dgv_TabEventsSensors.ColumnHeadersHeight = 40;
			DataTable tabularViewTable = CData.TabularViewTable;
			foreach (DataColumn item in tabularViewTable.Columns)
			{
				try
				{
					// Virtual Date Time and Events get no column here: the virtual time goes into
					// the row Tag, and Events gets one column added after this loop.
					if (item.Caption == "Virtual Date Time")
					{
						continue;
					}
					if (item.Caption == "Actual Date Time")
					{
						dgv_TabEventsSensors.Columns.Add(colTime);
						continue;
					}
					if (item.Caption == "Events")
					{
						continue;
					}
					string empty = string.Empty;
					string empty2 = string.Empty;
					// Setpoint and compartment-mode columns are always shown and keep their table
					// name. Other sensors need SensorFilter visibility and are shown by acronym,
					// with grid column name "col" plus the acronym.
					if (!item.ColumnName.StartsWith("SP") && !item.Caption.Contains("compartment mode"))
					{
						if (!SensorFilter.GetSensorVisibility(item.ColumnName))
						{
							continue;
						}
						strSensors irSensor = default(strSensors);
						SensorFilter.GetSensor(item.ColumnName, out irSensor);
						empty = "col" + irSensor.Acronym;
						empty2 = irSensor.Acronym;
					}
					else
					{
						empty = "col" + item.ColumnName;
						empty2 = item.ColumnName;
					}
					string text = string.Empty;
					// Valve-like columns show percent. ESBP shows InH2O for psig or kPa for the
					// other pressure units. EFR and ETFU show litres with Celsius and gallons with
					// Fahrenheit. All other columns take their unit text from the table column's
					// DefaultValue.
					if (item.ColumnName.Contains("Valve") || item.ColumnName.Contains("EVXV") || item.ColumnName.Contains("CSMV") || item.ColumnName.Contains("ECXV"))
					{
						text = "(%)";
					}
					else if (empty2 == "ESBP")
					{
						if (Members.PressureUnit == Pressure.PSIG)
						{
							text = "(InH2O)";
						}
						else if (Members.PressureUnit == Pressure.BARS || Members.PressureUnit == Pressure.KPa)
						{
							text = "(kPa)";
						}
					}
					else if (empty2 == "EFR" || empty2 == "ETFU")
					{
						if (Members.TemperatureUnit == Temperature.CELSIUS)
						{
							text = "(ltr)";
						}
						else if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
						{
							text = "(gal)";
						}
					}
					else
					{
						text = GetUnit(item.DefaultValue.ToString(), export: false);
					}
					// A column with no unit gets no unit line instead of an empty "()".
					if (text == "()")
					{
						text = string.Empty;
					}
					DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
					dataGridViewTextBoxColumn.Name = empty;
					dataGridViewTextBoxColumn.HeaderText = empty2 + "\n" + text;
					dgv_TabEventsSensors.Columns.Add(dataGridViewTextBoxColumn);
				}
				catch (Exception ex)
				{
					CANLogger.WriteLog("Exception occured at PopulateData " + ex.ToString());
				}
			}
			// The Events column is always last. The fill pass writes to it by name and only after
			// checking that it exists.
			DataGridViewTextBoxColumn dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
			dataGridViewTextBoxColumn2.Name = "colEvents";
			dataGridViewTextBoxColumn2.HeaderText = "Events";
			if (EventFilter.IsAnyEventVisible())
			{
				dgv_TabEventsSensors.Columns.Add(dataGridViewTextBoxColumn2);
			}
			// Row 0 is used when the current virtual date has no entry in VirtualDateRowDict.
			int num = 0;
			if (CData.VirtualDateRowDict.ContainsKey(m_CurrentDate))
			{
				num = CData.VirtualDateRowDict[m_CurrentDate];
			}
			int count = tabularViewTable.Rows.Count;
			// In date range mode the loop end is capped at the first row of the virtual date
			// after the filter's end date. Rows past the range's last day are then never visited.
			if (CData.DateFilter.DateFilterType == DateFilterType.DateRange)
			{
				int indexOfDate = CData.GetIndexOfDate(CData.DateFilter.ToDate);
				if (CData.VirtDateList.Count > indexOfDate + 1)
				{
					DateTime dateTime = CData.VirtDateList[indexOfDate + 1];
					count = CData.VirtualDateRowDict[dateTime];
				}
			}
			// Holds the last compartment-mode text per key for this fill, so an empty compartment
			// cell repeats the value shown above it. Keys comp1 to comp3 are set from
			// AdvancedDCXConverter.hashCompMode; other keys are added by column name.
			Hashtable hashtable = new Hashtable();
			CData.GetModelNumbers(out dsModelNos);
			DataGridViewAutoSizeColumnsMode autoSizeColumnsMode = dgv_TabEventsSensors.AutoSizeColumnsMode;
			// Auto-sizing is turned off while rows are added and restored afterwards, so columns
			// are sized once rather than after every cell.
			dgv_TabEventsSensors.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			for (int i = num; i < count; i++)
			{
				try
				{
					// Becomes true when this row shows a parsed non-setpoint number, an
					// out-of-limit backpressure mark or a visible event. If it stays false, the
					// row is removed.
					bool flag = false;
					DataRow dataRow = tabularViewTable.Rows[i];
					// Rows without an actual time are skipped and not shown.
					if (string.IsNullOrEmpty(dataRow["Actual Date Time"].ToString()))
					{
						continue;
					}
					DateTime dateTime2 = DateTime.Parse(dataRow["Actual Date Time"].ToString());
					// The first row from another actual day ends the fill, because a day's rows
					// follow one another in the table.
					if (dt.Year != dateTime2.Year || dt.Month != dateTime2.Month || dt.Day != dateTime2.Day)
					{
						break;
					}
					if (CData.DateFilter.DateFilterType == DateFilterType.DateRange)
					{
						DateTime dateTime3 = DateTime.Parse(dataRow["Virtual Date Time"].ToString());
						// Date range bounds are compared to the whole second. Rows before
						// FromDate are skipped, and the first row after ToDate ends the loop.
						DateTime t = new DateTime(dateTime3.Year, dateTime3.Month, dateTime3.Day, dateTime3.Hour, dateTime3.Minute, dateTime3.Second);
						dateTime3 = CData.DateFilter.FromDate;
						DateTime t2 = new DateTime(dateTime3.Year, dateTime3.Month, dateTime3.Day, dateTime3.Hour, dateTime3.Minute, dateTime3.Second);
						dateTime3 = CData.DateFilter.ToDate;
						DateTime t3 = new DateTime(dateTime3.Year, dateTime3.Month, dateTime3.Day, dateTime3.Hour, dateTime3.Minute, dateTime3.Second);
						if (t < t2)
						{
							continue;
						}
						if (t > t3)
						{
							break;
						}
					}
					// The grid row is added first so its cells can be set by index. rowIndex is
					// also used to remove the row at the end.
					int rowIndex = dgv_TabEventsSensors.Rows.Add();
					int count2 = tabularViewTable.Columns.Count;
					// Grid column index. It advances only for table columns that received a grid
					// column in the first pass.
					int num2 = 0;
					DateTime dateTime4 = DateTime.Parse(dataRow["Virtual Date Time"].ToString());
					string text2 = "";
					// The first model-number row in table order whose start is at or before this
					// row's virtual time gives the model. text2 stays empty if none qualifies.
					for (int j = 0; j < dsModelNos.Tables[0].Rows.Count; j++)
					{
						DataRow dataRow2 = dsModelNos.Tables[0].Rows[j];
						string text3 = dataRow2.ItemArray[0].ToString();
						DateTime t4 = DateTime.FromOADate(Convert.ToDouble(dataRow2.ItemArray[1].ToString()));
						if (t4 <= dateTime4)
						{
							text2 = text3;
							break;
						}
					}
					// hashCompMode maps a virtual time to "a|b|c". Each non-empty part replaces
					// the stored value for comp1, comp2 or comp3. For example, "Heat||Cool"
					// updates comp1 and comp3 and leaves comp2 as it was.
					if (AdvancedDCXConverter.hashCompMode.Contains(dateTime4))
					{
						string key = "comp1";
						string key2 = "comp2";
						string key3 = "comp3";
						string text4 = AdvancedDCXConverter.hashCompMode[dateTime4].ToString();
						char[] separator = new char[1]
						{
							'|'
						};
						string[] array = text4.Split(separator);
						if (array.Length != 0 && array[0] != string.Empty)
						{
							if (hashtable.Contains(key))
							{
								hashtable[key] = array[0];
							}
							else
							{
								hashtable.Add(key, array[0]);
							}
						}
						if (array.Length > 1 && array[1] != string.Empty)
						{
							if (hashtable.Contains(key2))
							{
								hashtable[key2] = array[1];
							}
							else
							{
								hashtable.Add(key2, array[1]);
							}
						}
						if (array.Length > 2 && array[2] != string.Empty)
						{
							if (hashtable.Contains(key3))
							{
								hashtable[key3] = array[2];
							}
							else
							{
								hashtable.Add(key3, array[2]);
							}
						}
					}
					for (int k = 0; k < count2; k++)
					{
						if (tabularViewTable.Columns[k].Caption == "Virtual Date Time")
						{
							// The virtual time, cut to whole seconds, becomes the row Tag.
							// Selection, highlighting and sync scrolling all read it.
							DateTime dateTime3 = DateTime.Parse((string)dataRow[k]);
							dateTime4 = new DateTime(dateTime3.Year, dateTime3.Month, dateTime3.Day, dateTime3.Hour, dateTime3.Minute, dateTime3.Second);
							dgv_TabEventsSensors.Rows[rowIndex].Tag = dateTime4;
						}
						else if (tabularViewTable.Columns[k].Caption == "Actual Date Time")
						{
							DateTime dateTime3 = DateTime.Parse((string)dataRow[k]);
							// Seconds are shown only when Utilities.gliDisplayInSecs is 1;
							// otherwise hours and minutes.
							if (Utilities.gliDisplayInSecs == 1)
							{
								dgv_TabEventsSensors[num2, rowIndex].Value = dateTime3.ToString("HH:mm:ss");
							}
							else
							{
								dgv_TabEventsSensors[num2, rowIndex].Value = dateTime3.ToString("HH:mm");
							}
							num2++;
						}
						else if (tabularViewTable.Columns[k].Caption != "Events")
						{
							// This is the same visibility rule as in the column pass, so hidden
							// sensors get neither a column nor a step of the counter.
							if (!tabularViewTable.Columns[k].ColumnName.StartsWith("SP") && !tabularViewTable.Columns[k].Caption.Contains("compartment mode") && !SensorFilter.GetSensorVisibility(tabularViewTable.Columns[k].ColumnName))
							{
								continue;
							}
							double result = 0.0;
							bool flag2 = false;
							// Numbers are parsed with Utilities.culture. Text that does not parse
							// is handled by the compartment, valve and empty-cell branches below.
							if (double.TryParse(dataRow[k].ToString(), NumberStyles.Number, Utilities.culture, out result))
							{
								if (double.TryParse(dataRow[k].ToString(), NumberStyles.Number, Utilities.culture, out result))
								{
									result = Convert.ToDouble(dataRow[k].ToString(), Utilities.culture);
									flag2 = true;
								}
								// 2147483647 is int.MaxValue; a cell holding it shows "*****"
								// instead of a value.
								if (result == 2147483647.0)
								{
									dgv_TabEventsSensors[num2, rowIndex].Value = "*****";
								}
								else
								{
									string value = tabularViewTable.Columns[k].DefaultValue.ToString();
									// Degree units are stored as Celsius and converted only when
									// Fahrenheit is chosen. A converted value is then rounded to
									// one decimal below.
									if (value.Contains("°"))
									{
										if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
										{
											result = CData.ConvertTemperature(result);
										}
										flag2 = true;
									}
									else if (tabularViewTable.Columns[k].ColumnName == "EES Backpressure")
									{
										float num3 = 4110.9272f;
										if (Members.PressureUnit == Pressure.PSIG)
										{
											if (value.ToUpper() == "KPA" || value.ToUpper() == "BARS")
											{
												result = (float)(result * 4.0147);
											}
											result = Math.Round(result, 1);
											if (result >= (float)Math.Round(num3, 1))
											{
												dgv_TabEventsSensors[num2, rowIndex].Value = "*****";
												flag = true;
												continue;
											}
										}
										else if (Members.PressureUnit == Pressure.BARS || Members.PressureUnit == Pressure.KPa)
										{
											if (value == "InH2O")
											{
												result = (float)(result / 4.0147);
											}
											result = Math.Round(result, 1);
											if (result >= 1024.0)
											{
												dgv_TabEventsSensors[num2, rowIndex].Value = "*****";
												flag = true;
												continue;
											}
										}
									}
									else if (value.ToLowerInvariant().Contains("psig"))
									{
										if (Members.PressureUnit != Pressure.PSIG)
										{
											result = CData.ConvertPressure(result);
										}
										flag2 = true;
									}
									else if (value == "Liters/Hr" || value == "Gallon/Hr" || value == "Liters" || value == "Gallon")
									{
										float num4 = (float)result;
										if (Members.TemperatureUnit == Temperature.CELSIUS)
										{
											dgv_TabEventsSensors[num2, rowIndex].Value = num4.ToString("0.0", Utilities.culture);
										}
										else if ((double)num4 != -1.0)
										{
											num4 = (float)((double)num4 / 3.785);
											num4 = (float)Math.Round(num4, 2);
											dgv_TabEventsSensors[num2, rowIndex].Value = num4.ToString("0.00", Utilities.culture);
										}
									}
									// Setpoint columns show whole numbers unless
									// ZAXConverter.isDecimalDisplayForSetPoint is set; for
									// example, 21.6 shows "22". Math.Round rounds halves to even,
									// so 22.5 also shows "22".
									if (!ZAXConverter.isDecimalDisplayForSetPoint && dgv_TabEventsSensors.Columns[num2].Name.StartsWith("colSP"))
									{
										int num5 = (int)Math.Round(Convert.ToDouble(result, Utilities.culture));
										dgv_TabEventsSensors[num2, rowIndex].Value = num5.ToString("0", Utilities.culture);
									}
									else if (tabularViewTable.Columns[k].ColumnName != "EngineFuelRate" && tabularViewTable.Columns[k].ColumnName != "EngineTotalFuelUsed")
									{
										result = Math.Round(result, 1);
										dgv_TabEventsSensors[num2, rowIndex].Value = result.ToString("0.0", Utilities.culture);
									}
								}
								// Only a non-setpoint value that parsed keeps the row, so a row
								// holding only setpoints is removed unless it has an event.
								if ((!tabularViewTable.Columns[k].ColumnName.StartsWith("SP") && !(tabularViewTable.Columns[k].Caption == "Virtual Date Time") && !(tabularViewTable.Columns[k].Caption == "Actual Date Time")) & flag2)
								{
									flag = true;
								}
							}
							else if (tabularViewTable.Columns[k].Caption.Contains("compartment mode"))
							{
								// Compartment-mode cells are filled only for a model ending in "2"
								// (columns ending "1" or "2") or a model ending in "3" (all
								// columns). For any other model the cell is blank.
								if ((text2.EndsWith("2") && (tabularViewTable.Columns[k].ColumnName.EndsWith("2") || tabularViewTable.Columns[k].ColumnName.EndsWith("1"))) || text2.EndsWith("3"))
								{
									if (!hashtable.Contains(tabularViewTable.Columns[k].ColumnName))
									{
										hashtable.Add(tabularViewTable.Columns[k].ColumnName, string.Empty);
									}
									// An empty source cell repeats the last value stored for this
									// column; a non-empty one is shown and stored.
									if (dataRow[k].ToString() == string.Empty)
									{
										dgv_TabEventsSensors[num2, rowIndex].Value = hashtable[tabularViewTable.Columns[k].ColumnName];
									}
									else
									{
										dgv_TabEventsSensors[num2, rowIndex].Value = dataRow[k].ToString();
										hashtable[tabularViewTable.Columns[k].ColumnName] = dataRow[k].ToString();
									}
								}
								else
								{
									dgv_TabEventsSensors[num2, rowIndex].Value = string.Empty;
								}
							}
							else if (tabularViewTable.Columns[k].ColumnName.Contains("EVXV") || tabularViewTable.Columns[k].ColumnName.Contains("CSMV") || tabularViewTable.Columns[k].ColumnName.Contains("ECXV"))
							{
								dgv_TabEventsSensors[num2, rowIndex].Value = dataRow[k].ToString();
							}
							else
							{
								dgv_TabEventsSensors[num2, rowIndex].Value = string.Empty;
							}
							num2++;
						}
						else if (tabularViewTable.Columns[k].Caption == "Events" && !tabularViewTable.Columns[k].Caption.Contains("compartment mode"))
						{
							// The events cell holds entries like "id,text;id,text". The separator
							// array starts as ';' for the outer split and is then set to ',' for
							// each entry.
							string text5 = dataRow[k].ToString();
							string text6 = "";
							char[] separator = new char[1]
							{
								';'
							};
							string[] array2 = text5.Split(separator, StringSplitOptions.RemoveEmptyEntries);
							int num6 = 0;
							string[] array3 = array2;
							foreach (string text7 in array3)
							{
								separator[0] = ',';
								string[] array4 = text7.Split(separator, StringSplitOptions.RemoveEmptyEntries);
								// int.Parse throws on an id that is not an integer. The row catch
								// below then logs it and fills no more cells for that row.
								int num7 = int.Parse(array4[0]);
								if (EventFilter.GetEventVisibility(num7))
								{
									flag = true;
									// In DCX files, events 1, 19 and 20 carry setpoint text for
									// SP, SP2 and SP3; in other files only event 5 carries
									// setpoint text, as SP.
									bool isSetpointEvent = Utilities.glblnIsDCXFile ? (num7 == 1 || num7 == 19 || num7 == 20) : num7 == 5;
									if (isSetpointEvent)
									{
										string text8 = string.Empty;
										switch (num7)
										{
										case 1:
										case 5:
											text8 = "SP";
											break;
										case 19:
											text8 = "SP2";
											break;
										case 20:
											text8 = "SP3";
											break;
										}
										if (!string.IsNullOrEmpty(text8) && array4.Length > 1 && array4[1].StartsWith(text8))
										{
											// "SP2:3.6" splits on ':' into name and value and
											// becomes "SP2 : 4" with whole-number display in
											// Celsius. Without a colon, "SP2 3.6" has its prefix
											// removed and becomes "SP2 4".
											if (array4[1].Contains(":"))
											{
												string[] array5 = array4[1].Split(':');
												string str = SetpointConvertUnitAndRound(array5[1].Trim());
												array4[1] = array5[0] + " : " + str;
											}
											else
											{
												string str2 = SetpointConvertUnitAndRound(array4[1].Replace(text8, ""));
												array4[1] = text8 + " " + str2;
											}
										}
									}
									if (array4.Length > 1)
									{
										text6 += array4[1];
										// num6 counts only visible events. ", " is added unless
										// that count has reached the last position among all split
										// entries.
										if (num6 != array2.Length - 1)
										{
											text6 += ", ";
										}
									}
									num6++;
								}
							}
							if (dgv_TabEventsSensors.Columns.Contains("colEvents"))
							{
								dgv_TabEventsSensors["colEvents", rowIndex].Value = text6;
							}
							// Unused setpoint columns are blanked by model: a model ending "2"
							// clears SP3, and a model ending in neither "2" nor "3" clears SP2 and
							// SP3. This runs only for rows processed through the Events column.
							if (text2.EndsWith("2") && dgv_TabEventsSensors.Columns.Contains("colSP3"))
							{
								dgv_TabEventsSensors["colSP3", rowIndex].Value = string.Empty;
							}
							if (!text2.EndsWith("2") && !text2.EndsWith("3"))
							{
								if (dgv_TabEventsSensors.Columns.Contains("colSP2"))
								{
									dgv_TabEventsSensors["colSP2", rowIndex].Value = string.Empty;
								}
								if (dgv_TabEventsSensors.Columns.Contains("colSP3"))
								{
									dgv_TabEventsSensors["colSP3", rowIndex].Value = string.Empty;
								}
							}
						}
					}
					// A row with nothing to show is removed. It was added earlier only so its
					// cells could be written.
					if (!flag)
					{
						dgv_TabEventsSensors.Rows.RemoveAt(rowIndex);
					}
				}
				catch (Exception ex2)
				{
					// A failing row is logged and the fill goes on with the next table row.
					CANLogger.WriteLog("Exception occured, while filling data " + ex2.ToString());
				}
			}
			dgv_TabEventsSensors.AutoSizeColumnsMode = autoSizeColumnsMode;
			if (dgv_TabEventsSensors.RowCount > 0)
			{
				// Selecting the first row gives GetHighLightPosition a position when no row has
				// been picked yet.
				dgv_TabEventsSensors.Rows[0].Selected = true;
			}
			UpdateNavigateButtonsForDate(m_CurrentDate);
			Cursor.Current = current;
		}

		/// <summary>
		/// Converts a setpoint's text to the chosen temperature unit and rounds it as the setpoint
		/// columns are rounded. Text that does not parse is returned unchanged. Parsing uses the
		/// current culture, while formatting uses Utilities.culture.
		/// </summary>
		private static string SetpointConvertUnitAndRound(string SetpointValueString)
		{
			string result = SetpointValueString;
			double result2 = 0.0;
			if (double.TryParse(SetpointValueString, out result2))
			{
				if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
				{
					result2 = CData.ConvertTemperature(result2);
				}
				if (!ZAXConverter.isDecimalDisplayForSetPoint)
				{
					int num = (int)Math.Round(Convert.ToDouble(result2, Utilities.culture));
					result = num.ToString("0", Utilities.culture);
				}
				else
				{
					result2 = Math.Round(result2, 1);
					result = result2.ToString("0.0", Utilities.culture);
				}
			}
			return result;
		}

		private void UpdateNavigateButtonsForDate(DateTime date)
		{
			if (Members.DateUnit == Date.DDMMYYYY)
			{
				// These start and end tooltips show the file's whole actual range. Outside entire
				// file mode they are replaced further down with the filter's bounds.
				tsbStartDate.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipStartDate + ":" + CData.ActualStartDate.ToString("dd-MM-yyyy");
				tsbEndDate.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipEndDate + ":" + CData.ActualEndDate.ToString("dd-MM-yyyy");
			}
			else
			{
				tsbStartDate.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipStartDate + ":" + CData.ActualStartDate.ToString("MM-dd-yyyy");
				tsbEndDate.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipEndDate + ":" + CData.ActualEndDate.ToString("MM-dd-yyyy");
			}
			// In entire file mode the navigation buttons are limited only by the ends of
			// ActualDateList.
			if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
			{
				tsbRight.Enabled = true;
				tsbEndDate.Enabled = true;
				tsbLeft.Enabled = true;
				tsbStartDate.Enabled = true;
				int num = m_CurrentDateIndex;
				// At the first day the back and start buttons are disabled and the back tooltip is
				// cleared.
				if (num - 1 < 0)
				{
					tsbLeft.Enabled = false;
					tsbStartDate.Enabled = false;
					tsbLeft.ToolTipText = "";
				}
				else
				{
					DateTime dateTime;
					if (Members.DateUnit == Date.DDMMYYYY)
					{
						ToolStripButton toolStripButton = tsbLeft;
						dateTime = CData.ActualDateList[num - 1];
						toolStripButton.ToolTipText = ControlResource.Reports_TextView_TsbPrevDay + dateTime.ToString("dd-MM-yy");
					}
					else
					{
						ToolStripButton toolStripButton2 = tsbLeft;
						dateTime = CData.ActualDateList[num - 1];
						toolStripButton2.ToolTipText = ControlResource.Reports_TextView_TsbPrevDay + dateTime.ToString("MM-dd-yy");
					}
				}
				// At the last day of ActualDateList the forward and end buttons are disabled and
				// the forward tooltip is cleared.
				if (num + 1 >= CData.ActualDateList.Count)
				{
					tsbRight.Enabled = false;
					tsbEndDate.Enabled = false;
					tsbRight.ToolTipText = "";
				}
				else
				{
					DateTime dateTime;
					if (Members.DateUnit == Date.DDMMYYYY)
					{
						ToolStripButton toolStripButton3 = tsbRight;
						dateTime = CData.ActualDateList[num + 1];
						toolStripButton3.ToolTipText = ControlResource.Reports_TextView_TsbNextDay + dateTime.ToString("dd-MM-yy");
					}
					else
					{
						ToolStripButton toolStripButton4 = tsbRight;
						dateTime = CData.ActualDateList[num + 1];
						toolStripButton4.ToolTipText = ControlResource.Reports_TextView_TsbNextDay + dateTime.ToString("MM-dd-yy");
					}
				}
				// This second check repeats the start rule by index. It also disables the end
				// button when the index is the last of VirtDateList.
				if (m_CurrentDateIndex == 0)
				{
					tsbStartDate.Enabled = false;
				}
				else if (m_CurrentDateIndex == CData.VirtDateList.Count - 1)
				{
					tsbEndDate.Enabled = false;
				}
				return;
			}
			// All four buttons start disabled here and are enabled below only where a move stays
			// inside the filter.
			tsbRight.Enabled = false;
			tsbEndDate.Enabled = false;
			tsbLeft.Enabled = false;
			tsbStartDate.Enabled = false;
			tsbLeft.ToolTipText = "";
			tsbRight.ToolTipText = "";
			// Outside entire file mode, navigation is limited to the filter's From/To indexes. The
			// start and end buttons are enabled only when the filter begins at the first virtual
			// date or ends at the last.
			int indexOfDate = CData.GetIndexOfDate(CData.DateFilter.FromDate);
			int indexOfDate2 = CData.GetIndexOfDate(CData.DateFilter.ToDate);
			if (m_CurrentDateIndex - 1 >= indexOfDate)
			{
				DateTime dateTime = CData.ActualDateList[m_CurrentDateIndex - 1];
				tsbLeft.Enabled = true;
				if (Members.DateUnit == Date.DDMMYYYY)
				{
					tsbLeft.ToolTipText = ControlResource.Reports_TextView_TsbPrevDay + dateTime.ToString("dd-MM-yy");
				}
				else
				{
					tsbLeft.ToolTipText = ControlResource.Reports_TextView_TsbPrevDay + dateTime.ToString("MM-dd-yy");
				}
			}
			if (m_CurrentDateIndex + 1 <= indexOfDate2)
			{
				DateTime dateTime = CData.ActualDateList[m_CurrentDateIndex + 1];
				tsbRight.Enabled = true;
				if (Members.DateUnit == Date.DDMMYYYY)
				{
					tsbRight.ToolTipText = ControlResource.Reports_TextView_TsbNextDay + dateTime.ToString("dd-MM-yy");
				}
				else
				{
					tsbRight.ToolTipText = ControlResource.Reports_TextView_TsbNextDay + dateTime.ToString("MM-dd-yy");
				}
			}
			if (m_CurrentDateIndex > indexOfDate && indexOfDate == 0)
			{
				tsbStartDate.Enabled = true;
			}
			if (m_CurrentDateIndex < indexOfDate2 && indexOfDate2 == CData.VirtDateList.Count - 1)
			{
				tsbEndDate.Enabled = true;
			}
			// Each filter bound that is set is mapped to its actual date for the tooltip. An unset
			// bound, or one left at MinValue by the mapping, keeps the earlier tooltip.
			DateTime dateTime2 = default(DateTime);
			DateTime dateTime3 = default(DateTime);
			DateTime dateTime4 = CData.DateFilter.FromDate;
			if (dateTime4 != DateTime.MinValue)
			{
				CData.GetActualDateForGraph(CData.DateFilter.FromDate, out dateTime2);
			}
			dateTime4 = CData.DateFilter.ToDate;
			if (dateTime4 != DateTime.MinValue)
			{
				CData.GetActualDateForGraph(CData.DateFilter.ToDate, out dateTime3);
			}
			if (Members.DateUnit == Date.DDMMYYYY)
			{
				if (dateTime2 != DateTime.MinValue)
				{
					tsbStartDate.ToolTipText = ControlResource.Reports_TextView_TsbStartDate + dateTime2.ToString("dd-MM-yy");
				}
			}
			else if (dateTime2 != DateTime.MinValue)
			{
				tsbStartDate.ToolTipText = ControlResource.Reports_TextView_TsbStartDate + dateTime2.ToString("MM-dd-yy");
			}
			if (Members.DateUnit == Date.DDMMYYYY)
			{
				if (dateTime3 != DateTime.MinValue)
				{
					tsbEndDate.ToolTipText = ControlResource.Reports_TextView_TsbEndDate + dateTime3.ToString("dd-MM-yy");
				}
			}
			else if (dateTime3 != DateTime.MinValue)
			{
				tsbEndDate.ToolTipText = ControlResource.Reports_TextView_TsbEndDate + dateTime3.ToString("MM-dd-yy");
			}
		}

		/// <summary>
		/// Jumps to the first virtual date and refills the grid. The worker thread marshals back to
		/// the UI thread to report the new position to MainForm.
		/// </summary>
		private void tsbStartDate_Click(object sender, EventArgs e)
		{
			ActivateCurrentWindow();
			m_CurrentDateIndex = 0;
			m_CurrentDate = CData.VirtDateList[m_CurrentDateIndex];
			PopulateData();
			if (UIManager.SynchronizedScroll)
			{
				new Thread(UpdateScrollThreadStart).Start();
			}
		}

		/// <summary>
		/// Jumps to the last virtual date. The end button is enabled only when that date is within
		/// the current mode's navigation.
		/// </summary>
		private void tsbEndDate_Click(object sender, EventArgs e)
		{
			ActivateCurrentWindow();
			m_CurrentDateIndex = CData.VirtDateList.Count - 1;
			m_CurrentDate = CData.VirtDateList[m_CurrentDateIndex];
			PopulateData();
			if (UIManager.SynchronizedScroll)
			{
				new Thread(UpdateScrollThreadStart).Start();
			}
		}

		/// <summary>
		/// Steps back one day. UpdateNavigateButtonsForDate disables this button at the lowest
		/// allowed index, which keeps the index from going below 0.
		/// </summary>
		private void tsbLeft_Click(object sender, EventArgs e)
		{
			ActivateCurrentWindow();
			m_CurrentDateIndex--;
			m_CurrentDate = CData.VirtDateList[m_CurrentDateIndex];
			PopulateData();
			if (UIManager.SynchronizedScroll)
			{
				new Thread(UpdateScrollThreadStart).Start();
			}
		}

		/// <summary>
		/// Steps forward one day; the button is disabled at the highest allowed index. PopulateData
		/// refills dsModelNos on every call, so clearing it afterwards only frees it until the next
		/// fill.
		/// </summary>
		private void tsbRight_Click(object sender, EventArgs e)
		{
			ActivateCurrentWindow();
			m_CurrentDateIndex++;
			m_CurrentDate = CData.VirtDateList[m_CurrentDateIndex];
			PopulateData();
			if (dsModelNos != null)
			{
				dsModelNos = null;
			}
			if (UIManager.SynchronizedScroll)
			{
				new Thread(UpdateScrollThreadStart).Start();
			}
		}

		/// <summary>
		/// Flips the shared UIManager.AcronymListOff flag and asks MainForm to redraw the acronym
		/// list. The button text is set to the opposite action.
		/// </summary>
		private void tsbAcronymListOn_Click(object sender, EventArgs e)
		{
			if (UIManager.AcronymListOff)
			{
				tsbAcronymListOn.Text = ControlResource.Reports_GraphView_BtnAcronymListOff;
				UIManager.AcronymListOff = false;
				mainForm.GraphAcronymList();
			}
			else
			{
				tsbAcronymListOn.Text = ControlResource.Reports_GraphView_BtnAcronymListOn;
				UIManager.AcronymListOff = true;
				mainForm.GraphAcronymList();
			}
		}

		/// <summary>
		/// Brings the button text in line with the shared flag, using the same rule as Localize,
		/// after another view has changed it.
		/// </summary>
		public void UpdateAcronymListText()
		{
			if (UIManager.AcronymListOff)
			{
				tsbAcronymListOn.Text = ControlResource.Reports_GraphView_BtnAcronymListOn;
			}
			else
			{
				tsbAcronymListOn.Text = ControlResource.Reports_GraphView_BtnAcronymListOff;
			}
		}

		public void ShowPrintPreview(bool printEntireFile)
		{
			// The viewer gets the current index, the virtual date and the live grid, and opens as
			// a modal dialog.
			TabularDataViewer tabularDataViewer = new TabularDataViewer(printEntireFile, m_CurrentDateIndex, m_CurrentDate, dgv_TabEventsSensors);
			tabularDataViewer.ShowDialog();
		}

		public void PrintEntireTabularFile(bool printEntireFile)
		{
			// Opens the same modal viewer as ShowPrintPreview, with the same arguments.
			TabularDataViewer tabularDataViewer = new TabularDataViewer(printEntireFile, m_CurrentDateIndex, m_CurrentDate, dgv_TabEventsSensors);
			tabularDataViewer.ShowDialog();
		}

		public void ExportTabular(string exportFile, string extention, bool exportEntireFile)
		{
			// The delimiter is chosen later from exportFile's ending, not from the extension
			// argument.
			if (exportEntireFile)
			{
				ExportFile(ExportEntireFile: true, exportFile);
			}
			else
			{
				ExportFile(ExportEntireFile: false, exportFile);
			}
		}

		public void ExportSenEventsTabular()
		{
			// The entire-file choice is read from MainForm.ExportEntireFile.
			TabularDataViewer tabularDataViewer = new TabularDataViewer(mainForm.ExportEntireFile, m_CurrentDateIndex, m_CurrentDate, dgv_TabEventsSensors);
			tabularDataViewer.ShowDialog();
		}

		/// <summary>
		/// Writes one heading line: "text for start" for one day, or "text for start to end" for a
		/// range, in the chosen day order.
		/// </summary>
		private void DisplayDateRange(string text, StreamWriter sw, bool entireFile, DateTime startDate, DateTime endDate)
		{
			if (Members.DateUnit == Date.DDMMYYYY)
			{
				if (entireFile)
				{
					sw.WriteLine(text + " for " + startDate.ToString("dd-MM-yyyy") + " to " + endDate.ToString("dd-MM-yyyy"));
				}
				else
				{
					sw.WriteLine(text + " for " + startDate.ToString("dd-MM-yyyy"));
				}
			}
			else if (entireFile)
			{
				sw.WriteLine(text + " for " + startDate.ToString("MM-dd-yyyy") + " to " + endDate.ToString("MM-dd-yyyy"));
			}
			else
			{
				sw.WriteLine(text + " for " + startDate.ToString("MM-dd-yyyy"));
			}
		}

		private void ExportFile(bool ExportEntireFile, string exportFile)
		{
			WriteGridDataToFile(ExportEntireFile, exportFile);
		}

		/// <summary>
		/// Writes the export heading. The first Field found for each wanted element name is kept.
		/// File info supplies up to 3 names and extraction info up to 6 more, which is why the
		/// loops stop at counts 3 and 9. Each name maps to the Field that holds it, and
		/// CData.GetTextForElement later formats it.
		/// </summary>
		private void WriteFileInformation(bool ExportEntireFile, StreamWriter sw)
		{
			List<Field> source;
			CData.GetFileInfo(out source, CData.EndDate.ToOADate());
			List<Field> source2;
			CData.GetExtractionInfo(out source2, CData.EndDate.ToOADate());
			Dictionary<string, Field> dictionary = new Dictionary<string, Field>();
			foreach (Field item in source)
			{
				if (dictionary.Count == 3)
				{
					break;
				}
				foreach (FieldElement item2 in item.Element)
				{
					if (dictionary.Count == 3)
					{
						break;
					}
					if ((item2.Name == "UnitModelNumber" || item2.Name == "TruckTrailerId" || item2.Name == "UnitSerialNumber") && !dictionary.ContainsKey(item2.Name))
					{
						dictionary.Add(item2.Name, item);
					}
				}
			}
			foreach (Field item3 in source2)
			{
				if (dictionary.Count == 9)
				{
					break;
				}
				foreach (FieldElement element in item3.Element)
				{
					if (dictionary.Count == 9)
					{
						break;
					}
					if ((element.Name == "DatamanVersion" || element.Name == "RecorderVersion" || element.Name == "Extraction Time" || element.Name == "DownloadType" || element.Name == "DownloadPath" || element.Name == "Signature") && !dictionary.ContainsKey(element.Name))
					{
						dictionary.Add(element.Name, item3);
					}
				}
			}
			sw.WriteLine("File Name: " + CData.FileName);
			string text = string.Empty;
			string text2 = string.Empty;
			string text3 = string.Empty;
			char[] separator = new char[1]
			{
				':'
			};
			if (dictionary.ContainsKey("TruckTrailerId"))
			{
				// The element text must contain ':', because index 1 of the split is read. A
				// missing colon throws, and the export's catch reports it. " Entered" and "
				// Changed" are removed from the labels, and each line is padded by
				// AddBlankSpacetoParamText to the width given.
				string[] array2 = CData.GetTextForElement("TruckTrailerId", dictionary["TruckTrailerId"]).Trim().Split(separator);
				text = CData.AddBlankSpacetoParamText(string.Format("{0}:{1}", array2[0].Trim().Replace(" Entered", ""), array2[1].Trim()), 42);
				sw.WriteLine(text);
			}
			if (dictionary.ContainsKey("UnitModelNumber"))
			{
				string[] array2 = CData.GetTextForElement("UnitModelNumber", dictionary["UnitModelNumber"]).Trim().Split(separator);
				text2 = CData.AddBlankSpacetoParamText(string.Format("{0}:{1}", array2[0].Trim().Replace(" Changed", ""), array2[1].Trim()), 34);
				sw.WriteLine(text2);
			}
			if (dictionary.ContainsKey("UnitSerialNumber"))
			{
				string[] array2 = CData.GetTextForElement("UnitSerialNumber", dictionary["UnitSerialNumber"]).Trim().Split(separator);
				text3 = CData.AddBlankSpacetoParamText(string.Format("{0}:{1}", array2[0].Trim(), array2[1].Trim()), 35);
				sw.WriteLine(text3);
			}
			string text4;
			// In .NET format strings '/' is the culture's date separator, so these dates can show
			// another separator than '/'.
			if (Members.DateUnit == Date.DDMMYYYY)
			{
				text4 = "dd/MM/yy";
			}
			else
			{
				text4 = "MM/dd/yy";
			}
			// A whole export covers the filter's bounds mapped to actual dates, or the file's
			// start and end in entire file mode; a single-day export names the current actual day.
			if (ExportEntireFile)
			{
				DateTime result = default(DateTime);
				DateTime result2 = default(DateTime);
				if (CData.DateFilter.DateFilterType != DateFilterType.AllDate)
				{
					CData.GetActualDate(CData.DateFilter.FromDate, out result);
					CData.GetActualDate(CData.DateFilter.ToDate, out result2);
				}
				else
				{
					CData.GetActualDate(CData.StartDate, out result);
					CData.GetActualDate(CData.EndDate, out result2);
				}
				sw.WriteLine("Sensors and Events for " + result.ToString(text4) + " To " + result2.ToString(text4));
			}
			else
			{
				DateTime dateTime = CData.ActualDateList[m_CurrentDateIndex];
				sw.WriteLine("Sensors and Events for " + dateTime.ToString(text4));
			}
			// The optional extraction lines follow in a fixed order, then UIManager.HeaderLine if
			// set, then a blank line before the column headers.
			if (dictionary.ContainsKey("Extraction Time"))
			{
				sw.WriteLine(CData.GetTextForElement("Extraction Time", dictionary["Extraction Time"]));
			}
			if (dictionary.ContainsKey("DownloadPath"))
			{
				sw.WriteLine(CData.GetTextForElement("DownloadPath", dictionary["DownloadPath"]));
			}
			if (dictionary.ContainsKey("RecorderVersion"))
			{
				sw.WriteLine(CData.GetTextForElement("RecorderVersion", dictionary["RecorderVersion"]));
			}
			if (dictionary.ContainsKey("DatamanVersion"))
			{
				sw.WriteLine(CData.GetTextForElement("DatamanVersion", dictionary["DatamanVersion"]));
			}
			if (!string.IsNullOrEmpty(UIManager.HeaderLine))
			{
				sw.WriteLine(UIManager.HeaderLine);
			}
			sw.WriteLine("");
		}

		private void WriteGridDataToFile(bool ExportEntireFile, string exportFile)
		{
			// The check is case-sensitive. Only a name ending in lowercase ".csv" gets commas; any
			// other name gets tabs.
			if (exportFile.EndsWith(".csv"))
			{
				WriteToDelimitedFile(ExportEntireFile, exportFile, ",");
			}
			else
			{
				WriteToDelimitedFile(ExportEntireFile, exportFile, "\t");
			}
		}

		/// <summary>
		/// Appends to exportFile in Windows-1252, creating it if needed. It writes the heading, a
		/// line of column names, a line of units, then one line per table row. Table columns are
		/// read directly, not the grid, so the export applies its own visibility and conversion
		/// rules. Any exception is logged and shown. The writer is closed in finally, and lines
		/// written before the failure stay in the file.
		/// </summary>
		private void WriteToDelimitedFile(bool ExportEntireFile, string exportFile, string Delimiter)
		{
			StreamWriter streamWriter = null;
			try
			{
				DataTable tabularViewTable = CData.TabularViewTable;
				streamWriter = new StreamWriter(exportFile, append: true, Encoding.GetEncoding("Windows-1252"));
				string str;
				if (Members.DateUnit == Date.DDMMYYYY)
				{
					str = "dd/MM/yy";
				}
				else
				{
					str = "MM/dd/yy";
				}
				// str is the date format plus the delimiter, so date and time land in separate
				// cells. With CSV a row starts like "05/03/24,10:15,".
				str += Delimiter;
				WriteFileInformation(ExportEntireFile, streamWriter);
				int count = tabularViewTable.Columns.Count;
				string text = "";
				string text2 = "";
				string currentCompVal = "";
				string prevCompVal = "";
				string prevComp3Val = "";
				DateTime dateTime = m_CurrentDate;
				foreach (DataColumn item in tabularViewTable.Columns)
				{
					if (item.Caption == "Virtual Date Time" || item.Caption == "Events")
					{
						continue;
					}
					if (item.Caption == "Actual Date Time")
					{
						// In CSV the names line starts "Date,Time," and the units line pads each
						// with spaces, giving "    ,    ,".
						string text3 = "Date";
						text2 += new string(' ', text3.Length);
						text = text + text3 + Delimiter;
						text2 += Delimiter;
						string text4 = string.Empty;
						if (Delimiter.Contains("\t"))
						{
							text4 = "\tTime";
							text2 = text2 + new string(' ', text4.Length) + "\t";
							text = text + text4 + Delimiter;
						}
						else
						{
							text4 = "Time";
							text2 += new string(' ', text4.Length);
							text = text + text4 + Delimiter;
						}
					}
					else if (item.Caption.ToUpper() == "COMPARTMENT MODE")
					{
						text = text + item.ColumnName + Delimiter;
					}
					else if (item.Caption != "Events")
					{
						if (!item.Caption.StartsWith("SP"))
						{
							if (!SensorFilter.GetSensorVisibility(item.ColumnName))
							{
								continue;
							}
							strSensors irSensor = default(strSensors);
							SensorFilter.GetSensor(item.ColumnName, out irSensor);
							text = text + irSensor.Acronym + Delimiter;
						}
						else
						{
							text = text + item.Caption + Delimiter;
						}
					}
					// Units come from each column's DefaultValue through GetUnit with the degree
					// sign kept. Valve-like columns get "(%)" instead. Each column then ends its
					// unit cell with a delimiter.
					if (item.DefaultValue.ToString() != "" && !item.ColumnName.Contains("EVXV") && !item.ColumnName.Contains("CSMV") && !item.ColumnName.Contains("ECXV"))
					{
						text2 += GetUnit(item.DefaultValue.ToString(), export: true);
					}
					if (item.ColumnName.Contains("EVXV") || item.ColumnName.Contains("CSMV") || item.ColumnName.Contains("ECXV"))
					{
						text2 += "(%)";
					}
					text2 += Delimiter;
				}
				// Events is always the last header. Its cell has no trailing delimiter, matching
				// the row text, which ends with the event texts.
				if (tabularViewTable.Columns.Contains("Events"))
				{
					text += "Events";
					text2 += Delimiter;
				}
				streamWriter.WriteLine(text);
				streamWriter.WriteLine(text2);
				int num = 0;
				int num2 = tabularViewTable.Rows.Count;
				// A single-day export starts at the current virtual date's first row. An
				// entire-file export in date range mode (and FromSelDate) is bounded by the filter;
				// entire file mode exports the whole table.
				if (!ExportEntireFile)
				{
					num = CData.VirtualDateRowDict[m_CurrentDate];
				}
				else if (CData.DateFilter.DateFilterType == DateFilterType.DateRange || CData.DateFilter.DateFilterType == DateFilterType.FromSelDate)
				{
					num = CData.VirtualDateRowDict[CData.DateFilter.FromDate];
					int indexOfDate = CData.GetIndexOfDate(CData.DateFilter.ToDate);
					if (CData.VirtDateList.Count > indexOfDate + 1)
					{
						DateTime dateTime2 = CData.VirtDateList[indexOfDate + 1];
						num2 = CData.VirtualDateRowDict[dateTime2];
					}
				}
				for (int i = num; i < num2; i++)
				{
					DataRow dataRow = tabularViewTable.Rows[i];
					// When a row's virtual day differs from the previous row's, all three stored
					// compartment values are reset, so values do not carry across days. The
					// tracking starts from m_CurrentDate.
					if (!DateTime.Parse(dataRow["Virtual Date Time"].ToString()).Date.Equals(dateTime.Date))
					{
						currentCompVal = "";
						prevCompVal = "";
						prevComp3Val = "";
					}
					dateTime = DateTime.Parse(dataRow["Virtual Date Time"].ToString());
					// A whole export in date range mode skips rows before FromDate and stops at
					// the first row after ToDate. A single-day export stops at the first row of
					// another actual day.
					if (ExportEntireFile)
					{
						if (CData.DateFilter.DateFilterType == DateFilterType.DateRange)
						{
							DateTime dateTime2 = DateTime.Parse(dataRow["Virtual Date Time"].ToString());
							if (dateTime2 < CData.DateFilter.FromDate)
							{
								continue;
							}
							if (dateTime2 > CData.DateFilter.ToDate)
							{
								break;
							}
						}
					}
					else
					{
						DateTime dateTime2 = DateTime.Parse(dataRow["Actual Date Time"].ToString());
						DateTime dateTime3 = CData.ActualDateList[m_CurrentDateIndex];
						if (dateTime2.Year != dateTime3.Year || dateTime2.Month != dateTime3.Month || dateTime2.Day != dateTime3.Day)
						{
							break;
						}
					}
					string text5 = "";
					for (int j = 0; j < count; j++)
					{
						if (tabularViewTable.Columns[j].Caption == "Virtual Date Time")
						{
							continue;
						}
						if (tabularViewTable.Columns[j].Caption == "Actual Date Time")
						{
							if (DateTime.TryParse(dataRow[j].ToString(), out DateTime result))
							{
								text5 += result.ToString(str);
								if (Utilities.gliDisplayInSecs == 1)
								{
									text5 += result.ToString("HH:mm:ss");
								}
								else
								{
									text5 += result.ToString("HH:mm");
								}
								text5 += Delimiter;
							}
						}
						else if (tabularViewTable.Columns[j].Caption.ToUpper() == "COMPARTMENT MODE")
						{
							// An empty compartment cell repeats the last value written for the
							// same column. COMP1 uses prevCompVal, COMP2 prevComp3Val and COMP3
							// currentCompVal, and every written value, including a repeated one,
							// is stored back.
							string value = dataRow[j].ToString();
							if (string.IsNullOrEmpty(value))
							{
								if (tabularViewTable.Columns[j].ColumnName.ToUpper() == "COMP1")
								{
									value = prevCompVal;
								}
								else if (tabularViewTable.Columns[j].ColumnName.ToUpper() == "COMP2")
								{
									value = prevComp3Val;
								}
								else if (tabularViewTable.Columns[j].ColumnName.ToUpper() == "COMP3")
								{
									value = currentCompVal;
								}
							}
							text5 += value;
							text5 += Delimiter;
							if (tabularViewTable.Columns[j].ColumnName.ToUpper() == "COMP1")
							{
								prevCompVal = value;
							}
							else if (tabularViewTable.Columns[j].ColumnName.ToUpper() == "COMP2")
							{
								prevComp3Val = value;
							}
							else if (tabularViewTable.Columns[j].ColumnName.ToUpper() == "COMP3")
							{
								currentCompVal = value;
							}
						}
						else if (tabularViewTable.Columns[j].Caption != "Events" && (tabularViewTable.Columns[j].ColumnName.StartsWith("SP") || SensorFilter.GetSensorVisibility(tabularViewTable.Columns[j].ColumnName)))
						{
							// The same temperature and psig conversions as the grid are used,
							// always rounded to one decimal. Backpressure limits, fuel gallons and
							// whole-number setpoints are not applied here. Text that does not
							// parse leaves an empty cell, but the delimiter is still written.
							if (double.TryParse(dataRow[j].ToString(), NumberStyles.Number, Utilities.culture, out double result2))
							{
								if (double.TryParse(dataRow[j].ToString(), NumberStyles.Number, Utilities.culture, out result2))
								{
									result2 = Convert.ToDouble(dataRow[j].ToString(), Utilities.culture);
								}
								if (result2 == 2147483647.0)
								{
									text5 += "*****";
								}
								else
								{
									string arg = tabularViewTable.Columns[j].DefaultValue.ToString();
									if (arg.Contains("°"))
									{
										if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
										{
											result2 = CData.ConvertTemperature(result2);
										}
									}
									else if (arg.ToLowerInvariant().Contains("psig") && Members.PressureUnit != Pressure.PSIG)
									{
										result2 = CData.ConvertPressure(result2);
									}
									result2 = Math.Round(result2, 1);
									text5 += result2.ToString("0.0", Utilities.culture);
								}
							}
							text5 += Delimiter;
						}
					}
					if (tabularViewTable.Columns.Contains("Events"))
					{
						string text6 = dataRow["Events"].ToString();
						string text7 = "";
						char[] separator = new char[1]
						{
							';'
						};
						// Visible event texts are joined with ';'. Ids that fail to parse give no
						// text but still count toward the separator position. Hidden ids are
						// skipped without counting.
						string[] array = text6.Split(separator, StringSplitOptions.RemoveEmptyEntries);
						int num3 = 0;
						string[] array2 = array;
						foreach (string text8 in array2)
						{
							separator[0] = ',';
							string[] array3 = text8.Split(separator, StringSplitOptions.RemoveEmptyEntries);
							int result3 = 0;
							if (int.TryParse(array3[0], out result3))
							{
								if (!EventFilter.GetEventVisibility(result3))
								{
									continue;
								}
								if (array3.Length > 1)
								{
									text7 += array3[1];
									if (num3 != array.Length - 1)
									{
										text7 += ";";
									}
								}
							}
							num3++;
						}
						text5 += text7;
					}
					streamWriter.WriteLine(text5);
				}
			}
			catch (Exception ex)
			{
				CANLogger.WriteLog("Exception occured at WriteToDelimitedFile " + ex.ToString());
				MessageBox.Show(ex.Message);
			}
			finally
			{
				streamWriter?.Close();
			}
		}

		/// <summary>
		/// Returns the actual date for a virtual date found by GetIndexOfDate. A date not found
		/// maps to the first virtual date after it. If there is none, the input comes back
		/// unchanged.
		/// </summary>
		private DateTime CheckActualDateAvail(DateTime date)
		{
			int indexOfDate = CData.GetIndexOfDate(date);
			if (indexOfDate == -1)
			{
				int i = 0;
				for (int count = CData.VirtDateList.Count; i < count; i++)
				{
					DateTime dateTime = CData.VirtDateList[i];
					if (dateTime > date)
					{
						date = dateTime;
						break;
					}
				}
			}
			else
			{
				date = CData.ActualDateList[indexOfDate];
			}
			return date;
		}

		/// <summary>
		/// Moves to eventDate's day if needed, then selects the first row whose Tag matches to the
		/// minute. A 10:15:42 event therefore selects the first 10:15 row. If no row matches,
		/// nothing stays selected. eventDate must map to a known date, because the list lookup
		/// cannot take an index of -1.
		/// </summary>
		public void HighLightAtPosition(DateTime eventDate)
		{
			int indexOfDate = CData.GetIndexOfDate(eventDate);
			if (m_CurrentDateIndex != indexOfDate)
			{
				m_CurrentDateIndex = indexOfDate;
				m_CurrentDate = CData.VirtDateList[m_CurrentDateIndex];
				PopulateData();
			}
			DateTime eventTime = new DateTime(eventDate.Year, eventDate.Month, eventDate.Day, eventDate.Hour, eventDate.Minute, eventDate.Second);
			dgv_TabEventsSensors.ClearSelection();
			for (int i = 0; i < dgv_TabEventsSensors.RowCount; i++)
			{
				string rowTime = Convert.ToDateTime(dgv_TabEventsSensors.Rows[i].Tag).ToString("MM/dd/yyyy HH:mm");
				if (rowTime == eventTime.ToString("MM/dd/yyyy HH:mm"))
				{
					dgv_TabEventsSensors.Rows[i].Selected = true;
					ScrollToRow(i);
					break;
				}
			}
		}

		/// <summary>
		/// Returns the selected row's virtual time as an OLE Automation date; both search
		/// directions give the same value. 0.0 means no row was selected. In that case the first
		/// row is used, or, with an empty grid, the shown day's virtual date.
		/// </summary>
		public double GetHighLightPosition(bool backwardSearch)
		{
			double num = 0.0;
			for (int i = 0; i < dgv_TabEventsSensors.RowCount; i++)
			{
				if (!dgv_TabEventsSensors.Rows[i].Selected)
				{
					continue;
				}
				string value = dgv_TabEventsSensors.Rows[i].Tag.ToString();
				if (backwardSearch)
				{
					DateTime dateTime = DateTime.Parse(value);
					num = dateTime.ToOADate();
					break;
				}
				DateTime dateTime2 = DateTime.Parse(value);
				dateTime2 = dateTime2.AddSeconds(0.0);
				num = dateTime2.ToOADate();
				break;
			}
			if (num == 0.0)
			{
				if (dgv_TabEventsSensors.RowCount > 0)
				{
					DateTime dateTime = DateTime.Parse(dgv_TabEventsSensors.Rows[0].Tag.ToString());
					num = dateTime.ToOADate();
				}
				else
				{
					// With an empty grid, the toolbar date text is parsed in the format it was
					// written with, and is mapped through GetActualIndexOfDate back to a
					// virtual date.
					int actualIndexOfDate = CData.GetActualIndexOfDate(DateTime.ParseExact(tsbCurrentDate.Text, (Members.DateUnit == Date.DDMMYYYY) ? "dd-MM-yyyy" : "MM-dd-yyyy", CultureInfo.CurrentCulture));
					DateTime dateTime = CData.VirtDateList[actualIndexOfDate];
					num = dateTime.ToOADate();
				}
			}
			return num;
		}

		public void SyncScrollWithThread(object param)
		{
			// Off the UI thread the call is marshalled with Invoke. If Invoke throws, SyncScroll
			// runs directly on the calling thread.
			if (dgv_TabEventsSensors.InvokeRequired)
			{
				try
				{
					dgv_TabEventsSensors.Invoke(new UpdateUIHandlerWithThread(SyncScrollWithThread), param);
				}
				catch
				{
					double eventDate = (double)((object[])param)[0];
					SyncScroll(eventDate);
				}
			}
			else
			{
				double eventDate = (double)((object[])param)[0];
				SyncScroll(eventDate);
			}
		}

		/// <summary>
		/// Stores the time in UIManager.SyncScrollDateTime so a newly loaded view can reach it too.
		/// It then moves to that day and selects the first row at or after the time, cut to whole
		/// seconds. For a target of 10:15:30 with rows at 10:15:00 and 10:16:00, the 10:16:00 row
		/// is selected. If every row is earlier, the last row is selected.
		/// </summary>
		public void SyncScroll(double eventDate)
		{
			DateTime dt = DateTime.FromOADate(eventDate);
			int indexOfDate = CData.GetIndexOfDate(dt);
			DateTime now = DateTime.Now;
			UIManager.SyncScrollDateTime = eventDate;
			if (m_CurrentDateIndex != indexOfDate)
			{
				m_CurrentDateIndex = indexOfDate;
				m_CurrentDate = CData.VirtDateList[m_CurrentDateIndex];
				PopulateData();
			}
			now = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
			for (int i = 0; i < dgv_TabEventsSensors.RowCount; i++)
			{
				DateTime dateTime = DateTime.Parse(dgv_TabEventsSensors.Rows[i].Tag.ToString());
				DateTime t = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
				// This condition holds when the row's time is equal to or later than the target.
				if (!(t <= now) || !(t != now))
				{
					dgv_TabEventsSensors.Rows[i].Selected = true;
					ScrollToRow(i);
					return;
				}
			}
			if (dgv_TabEventsSensors.RowCount != 0)
			{
				dgv_TabEventsSensors.Rows[dgv_TabEventsSensors.RowCount - 1].Selected = true;
				ScrollToRow(dgv_TabEventsSensors.RowCount - 1);
			}
		}

		/// <summary>
		/// Makes the row current, so that it is selected and in view; as in the text view, Mono's grid
		/// scrolls only as its current cell moves, from where its scroll bar stood before a reload.
		/// </summary>
		private void ScrollToRow(int index)
		{
			dgv_TabEventsSensors.CurrentCell = dgv_TabEventsSensors.Rows[dgv_TabEventsSensors.Rows.GetLastRow(DataGridViewElementStates.Visible)].Cells[0];
			dgv_TabEventsSensors.CurrentCell = dgv_TabEventsSensors.Rows[dgv_TabEventsSensors.Rows.GetFirstRow(DataGridViewElementStates.Visible)].Cells[0];
			dgv_TabEventsSensors.CurrentCell = dgv_TabEventsSensors.Rows[index].Cells[0];
		}

		/// <summary>
		/// Marks this window as the focused report by its Tag before handling the new selection.
		/// </summary>
		private void dgv_TabEventsSensors_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			Renritia.UI.MainForm.isReportClick = true;
			Renritia.UI.MainForm.FocusedReport = Tag.ToString();
			SelectionChanged();
		}

		/// <summary>
		/// Stores the current row's time for GetConfigDateTime. With synchronized scrolling, it
		/// reports the position from a worker thread that calls back to the UI thread.
		/// </summary>
		private void SelectionChanged()
		{
			if (dgv_TabEventsSensors.CurrentRow == null)
			{
				return;
			}
			int index = dgv_TabEventsSensors.CurrentRow.Index;
			if (index != -1 && dgv_TabEventsSensors.Rows[index].Tag != null)
			{
				DateTime dateTime = DateTime.Parse(dgv_TabEventsSensors.Rows[index].Tag.ToString());
				configDateTime = dateTime;
				configDateSet = true;
				if (UIManager.SynchronizedScroll)
				{
					new Thread(UpdateScrollThreadStart).Start();
				}
			}
		}

		private void UpdateScrollThreadStart()
		{
			if (InvokeRequired)
			{
				// Invoke waits, so the worker thread ends only after MainForm.UpdateScroll has run
				// on the UI thread.
				Invoke(new UpdateUIHandler(UpdateScrollThreadStart));
				return;
			}
			double eventDate = GetHighLightPosition(backwardSearch: false);
			mainForm.UpdateScroll(eventDate, Tag.ToString());
		}

		private void ActivateCurrentWindow()
		{
			// The Tag must be a key of DockManager.ToolWindows whose window can be activated as a
			// tabbed document.
			string key = Tag as string;
			((ActiproSoftware.UIStudio.Dock.TabbedMdiWindow)mainForm.DockManager.ToolWindows[key]).Activate();
		}

		/// <summary>
		/// Returns CData.EndDate for an empty grid. Otherwise it takes the selected row's time, or
		/// the first row's if nothing was picked, plus 59 seconds, so 10:15:00 gives 10:15:59.
		/// </summary>
		public DateTime GetConfigDateTime()
		{
			DateTime result = default(DateTime);
			if (dgv_TabEventsSensors.RowCount == 0)
			{
				result = CData.EndDate;
			}
			else
			{
				result = ((!configDateSet) ? DateTime.Parse(dgv_TabEventsSensors.Rows[0].Tag.ToString()) : configDateTime);
				result = result.AddSeconds(59.0);
			}
			return result;
		}

		/// <summary>
		/// Keyboard moves update the stored selection and the synchronized views, as clicks do.
		/// </summary>
		private void dgv_TabEventsSensors_KeyUp(object sender, KeyEventArgs e)
		{
			SelectionChanged();
		}

		/// <summary>
		/// A click on the form itself also marks this report as focused, without changing the
		/// selection.
		/// </summary>
		private void Reports_TabularEventsSensors_Click(object sender, EventArgs e)
		{
			Renritia.UI.MainForm.isReportClick = true;
			Renritia.UI.MainForm.FocusedReport = Tag.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the toolbar, the grid and the dealer label. The grid is read-only with single
		/// full-row selection and 16-pixel rows, and colTime is frozen on the left.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Renritia.UI.Reports_TabularEventsSensors));
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			toolStrip1 = new System.Windows.Forms.ToolStrip();
			tslCurrentDate = new System.Windows.Forms.ToolStripLabel();
			tsbCurrentDate = new System.Windows.Forms.ToolStripTextBox();
			tsbStartDate = new System.Windows.Forms.ToolStripButton();
			tsbLeft = new System.Windows.Forms.ToolStripButton();
			tsbRight = new System.Windows.Forms.ToolStripButton();
			tsbEndDate = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			tslFilePath = new System.Windows.Forms.ToolStripLabel();
			tsbFilePath = new System.Windows.Forms.ToolStripTextBox();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			tsbAcronymListOn = new System.Windows.Forms.ToolStripButton();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			dgv_TabEventsSensors = new System.Windows.Forms.DataGridView();
			colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			lblDealerVersion = new System.Windows.Forms.Label();
			toolStrip1.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dgv_TabEventsSensors).BeginInit();
			SuspendLayout();
			toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[11] { tslCurrentDate, tsbCurrentDate, tsbStartDate, tsbLeft, tsbRight, tsbEndDate, toolStripSeparator1, tslFilePath, tsbFilePath, toolStripSeparator2, tsbAcronymListOn });
			toolStrip1.Location = new System.Drawing.Point(0, 4);
			toolStrip1.Name = "toolStrip1";
			toolStrip1.Size = new System.Drawing.Size(960, 25);
			toolStrip1.TabIndex = 2;
			toolStrip1.Text = "toolStrip1";
			tslCurrentDate.Name = "tslCurrentDate";
			tslCurrentDate.Size = new System.Drawing.Size(80, 22);
			tslCurrentDate.Text = "Current Date: ";
			tsbCurrentDate.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			tsbCurrentDate.Name = "tsbCurrentDate";
			tsbCurrentDate.ReadOnly = true;
			tsbCurrentDate.Size = new System.Drawing.Size(100, 25);
			tsbStartDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			tsbStartDate.Image = Renritia.UI.Properties.Resources.LeftMost;
			tsbStartDate.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsbStartDate.Name = "tsbStartDate";
			tsbStartDate.Size = new System.Drawing.Size(23, 22);
			tsbStartDate.ToolTipText = "Start Date";
			tsbStartDate.Click += new System.EventHandler(tsbStartDate_Click);
			tsbLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			tsbLeft.Image = Renritia.UI.Properties.Resources.Left;
			tsbLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsbLeft.Name = "tsbLeft";
			tsbLeft.Size = new System.Drawing.Size(23, 22);
			tsbLeft.ToolTipText = "Previous Day";
			tsbLeft.Click += new System.EventHandler(tsbLeft_Click);
			tsbRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			tsbRight.Image = Renritia.UI.Properties.Resources.Right;
			tsbRight.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsbRight.Name = "tsbRight";
			tsbRight.Size = new System.Drawing.Size(23, 22);
			tsbRight.Text = "tsbRight";
			tsbRight.ToolTipText = "Next Day";
			tsbRight.Click += new System.EventHandler(tsbRight_Click);
			tsbEndDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			tsbEndDate.Image = Renritia.UI.Properties.Resources.RightMost;
			tsbEndDate.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsbEndDate.Name = "tsbEndDate";
			tsbEndDate.Size = new System.Drawing.Size(23, 22);
			tsbEndDate.ToolTipText = "End Date";
			tsbEndDate.Click += new System.EventHandler(tsbEndDate_Click);
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			tslFilePath.Name = "tslFilePath";
			tslFilePath.Size = new System.Drawing.Size(58, 22);
			tslFilePath.Text = "File Path: ";
			tsbFilePath.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			tsbFilePath.Name = "tsbFilePath";
			tsbFilePath.ReadOnly = true;
			tsbFilePath.Size = new System.Drawing.Size(350, 25);
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			tsbAcronymListOn.Image = (System.Drawing.Image)resources.GetObject("tsbAcronymListOn.Image");
			tsbAcronymListOn.ImageTransparentColor = System.Drawing.Color.Magenta;
			tsbAcronymListOn.Name = "tsbAcronymListOn";
			tsbAcronymListOn.Size = new System.Drawing.Size(113, 22);
			tsbAcronymListOn.Text = "AcronymList On";
			tsbAcronymListOn.Click += new System.EventHandler(tsbAcronymListOn_Click);
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			tableLayoutPanel1.Controls.Add(dgv_TabEventsSensors, 0, 0);
			tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 29);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 1;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			tableLayoutPanel1.Size = new System.Drawing.Size(960, 256);
			tableLayoutPanel1.TabIndex = 3;
			dgv_TabEventsSensors.AllowUserToAddRows = false;
			dgv_TabEventsSensors.AllowUserToDeleteRows = false;
			dgv_TabEventsSensors.AllowUserToOrderColumns = true;
			dgv_TabEventsSensors.AllowUserToResizeRows = false;
			dgv_TabEventsSensors.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			dgv_TabEventsSensors.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle.Font = new System.Drawing.Font("Courier New", 8f);
			dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			dgv_TabEventsSensors.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			dgv_TabEventsSensors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dgv_TabEventsSensors.Columns.AddRange(colTime);
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			dgv_TabEventsSensors.DefaultCellStyle = dataGridViewCellStyle2;
			dgv_TabEventsSensors.Dock = System.Windows.Forms.DockStyle.Fill;
			dgv_TabEventsSensors.GridColor = System.Drawing.SystemColors.ActiveBorder;
			dgv_TabEventsSensors.Location = new System.Drawing.Point(3, 3);
			dgv_TabEventsSensors.MultiSelect = false;
			dgv_TabEventsSensors.Name = "dgv_TabEventsSensors";
			dgv_TabEventsSensors.ReadOnly = true;
			dgv_TabEventsSensors.RowHeadersWidth = 20;
			dgv_TabEventsSensors.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			// A row as high as the text view's: Mono draws no cell text in a row lower than its font's line.
			dgv_TabEventsSensors.RowTemplate.Height = 16;
			dgv_TabEventsSensors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			dgv_TabEventsSensors.Size = new System.Drawing.Size(954, 250);
			dgv_TabEventsSensors.TabIndex = 1;
			dgv_TabEventsSensors.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgv_TabEventsSensors_CellClick);
			dgv_TabEventsSensors.KeyUp += new System.Windows.Forms.KeyEventHandler(dgv_TabEventsSensors_KeyUp);
			colTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
			colTime.DefaultCellStyle = dataGridViewCellStyle3;
			colTime.Frozen = true;
			colTime.HeaderText = "Time";
			colTime.Name = "colTime";
			colTime.ReadOnly = true;
			colTime.Width = 60;
			lblDealerVersion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			lblDealerVersion.AutoSize = true;
			lblDealerVersion.BackColor = System.Drawing.Color.Transparent;
			lblDealerVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 13f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			lblDealerVersion.ForeColor = System.Drawing.Color.Red;
			lblDealerVersion.Location = new System.Drawing.Point(817, 4);
			lblDealerVersion.Name = "lblDealerVersion";
			lblDealerVersion.Size = new System.Drawing.Size(143, 22);
			lblDealerVersion.TabIndex = 5;
			lblDealerVersion.Text = "Dealer Version";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(960, 285);
			base.Controls.Add(lblDealerVersion);
			base.Controls.Add(tableLayoutPanel1);
			base.Controls.Add(toolStrip1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			base.Name = "Reports_TabularEventsSensors";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Tabular Event and Sensor Data";
			base.Load += new System.EventHandler(ReportsTabularEventsSensorsLoad);
			base.DoubleClick += new System.EventHandler(Reports_TabularEventsSensors_Click);
			base.Click += new System.EventHandler(Reports_TabularEventsSensors_Click);
			toolStrip1.ResumeLayout(false);
			toolStrip1.PerformLayout();
			tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dgv_TabEventsSensors).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
