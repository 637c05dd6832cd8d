/*
 * Dialog that lets the user choose between the whole date range and the current date before
 * printing or exporting a report. One of three report views is passed in, and its currentDate
 * supplies the single-date option. On load the form localizes its text and chooses print or export
 * wording. It then formats the range dates per Members.DateUnit and reads them from the ZAX
 * document or the general document, depending on Utilities.isZAXExport. OK writes the choice to
 * mainForm.ExportEntireFile; callers read the public result field after the form closes.
 */
using System;
using System.Windows.Forms;
using Renritia.Common.Resources;
using Renritia.Common;
using static Renritia.Common.Enumerations;

namespace Renritia.UI
{
  public partial class Reports_RangeSelect : BaseForm
  {
    private MainForm mainForm;
    /// <summary>
    /// Starts as Cancel, so closing the window any way other than OK leaves Cancel for the caller.
    /// </summary>
    public DialogResult result = DialogResult.Cancel;
    Reports_TextView textView;
    Reports_TabularEventsSensors tabView;
    Reports_ZAX tabViewZAX;
    /// <summary>
    /// True gives the radio buttons export wording in the Load handler; false gives print wording.
    /// </summary>
    private bool ExportClicked = true;

    /// <summary>
    /// Constructor 
    /// </summary>
    public Reports_RangeSelect(Reports_TextView textView, MainForm mainForm, bool Export)
    {
      // Only one of textView, tabView or tabViewZAX is set per instance;
      // ExportDataForFilesExceptZAX checks them in that order to find the current date.
      this.textView = textView;
      this.mainForm = mainForm;
      ExportClicked = Export;
      InitializeComponent();
      LoadIcon();
    }

    private void LoadIcon()
    {
      MainForm.LoadIcon(this);
    }
    #region COnstructors
    /// <summary>
    /// Constructor
    /// </summary>
    public Reports_RangeSelect(Reports_TabularEventsSensors tabView, MainForm mainForm, bool Export)
    {
      this.tabView = tabView;
      this.mainForm = mainForm;
      this.ExportClicked = Export;
      InitializeComponent();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public Reports_RangeSelect(Reports_ZAX tabView, MainForm mainForm, bool Export)
    {
      this.tabViewZAX = tabView;
      this.mainForm = mainForm;
      this.ExportClicked = Export;
      InitializeComponent();
    }
    #endregion

    private void Reports_RangeSelect_Load(object sender, EventArgs e)
    {
      // Localize must run before the branch below, because it writes the export wording into both
      // radio buttons; the branch then replaces it with print wording when ExportClicked is false.
      this.Localize();      // Function to Localize language controls

      // Set the Radio Button text labels
      if (!ExportClicked)
      {
        rbCurrentDate.Text = ControlResource.Reports_PrintCurrentDate;
        rbEntireRng.Text = ControlResource.Reports_PrintEntireRange;
      }
      else
      {
        rbCurrentDate.Text = ControlResource.Reports_ExportCurrentDate;
        rbEntireRng.Text = ControlResource.Reports_ExportEntireRange;
      }
      // Set radio selection to Current date
      rbCurrentDate.Select();

      string strDateFormat;
      // With DDMMYYYY, day 5 of month 3 shows as "05-03-" plus the year; otherwise it shows as
      // "03-05-" plus the year. The label beside it describes the chosen order.
      if (Members.DateUnit == Date.DDMMYYYY)
      {
        strDateFormat = "dd-MM-yyyy";
        lblDtFormat.Text = ControlResource.DataRecMonitor_lblDateFormatDDMM;
      }
      else
      {
        strDateFormat = "MM-dd-yyyy";
        lblDtFormat.Text = ControlResource.DataRecMonitor_lblDateFormatMMDD;
      }

      // The global flag decides which static document, CDataZAX or CData, supplies the range
      // dates.
      if (Utilities.isZAXExport)
      {
        ExportDataForZAX(strDateFormat);
      }
      else
      {
        ExportDataForFilesExceptZAX(strDateFormat);
      }
    }

    /// <summary>
    /// Fills the start and end labels from CDataZAX. A DateRange filter's values are converted
    /// through GetActualDate. An Event filter's values are mapped through GetIndexOfDate into
    /// ActualDateList. With any other filter, the file's actual start and end dates are shown.
    /// lblCurrentDate is not filled here.
    /// </summary>
    private void ExportDataForZAX(string strDateFormat)
    {
      // For Date filter, show DateFilter values with option of selecting between "Start date - End dates", "Current date"
      if (Renritia.Document.CDataZAX.DateFilter.DateFilterType == Document.Enumerations.DateFilterType.DateRange)
      {
        DateTime startDate;
        Renritia.Document.CDataZAX.GetActualDate(Renritia.Document.CDataZAX.DateFilter.FromDate, out startDate);
        DateTime endDate;
        Renritia.Document.CDataZAX.GetActualDate(Renritia.Document.CDataZAX.DateFilter.ToDate, out endDate);
        lblBeginDate.Text = startDate.ToString(strDateFormat);
        lblLastDate.Text = endDate.ToString(strDateFormat);
      }
      else if (Renritia.Document.CDataZAX.DateFilter.DateFilterType == Document.Enumerations.DateFilterType.Event)
      {
        DateTime startDate = Document.CDataZAX.ActualDateList[Renritia.Document.CDataZAX.GetIndexOfDate(Renritia.Document.CDataZAX.DateFilter.FromDate)];
        DateTime endDate = Document.CDataZAX.ActualDateList[Renritia.Document.CDataZAX.GetIndexOfDate(Renritia.Document.CDataZAX.DateFilter.ToDate)];
        lblBeginDate.Text = startDate.ToString(strDateFormat);
        lblLastDate.Text = endDate.ToString(strDateFormat);
      }
      else
      {
        lblBeginDate.Text = Document.CDataZAX.ActualStartDate.ToString(strDateFormat);
        lblLastDate.Text = Document.CDataZAX.ActualEndDate.ToString(strDateFormat);
      }
      // ToLower makes ".ZAX" match too; for such files only the entire-range choice is allowed, so
      // OK then sets ExportEntireFile to true.
      if (System.IO.Path.GetExtension(Document.CDataZAX.FileName).ToLower() == ".zax")
      {
        rbCurrentDate.Enabled = false;
        rbEntireRng.Checked = true;
      }
    }

    /// <summary>
    /// Same date-label logic as ExportDataForZAX but over CData. It also fills the current-date
    /// label when the file is not a .zax file.
    /// </summary>
    private void ExportDataForFilesExceptZAX(string strDateFormat)
    {
      // For Date filter, show DateFilter values with option of selecting between "Start date - End dates", "Current date"
      if (Renritia.Document.CData.DateFilter.DateFilterType == Document.Enumerations.DateFilterType.DateRange)
      {
        DateTime startDate;
        Renritia.Document.CData.GetActualDate(Renritia.Document.CData.DateFilter.FromDate, out startDate);
        DateTime endDate;
        Renritia.Document.CData.GetActualDate(Renritia.Document.CData.DateFilter.ToDate, out endDate);
        lblBeginDate.Text = startDate.ToString(strDateFormat);
        lblLastDate.Text = endDate.ToString(strDateFormat);
      }
      else if (Renritia.Document.CData.DateFilter.DateFilterType == Document.Enumerations.DateFilterType.Event)
      {
        DateTime startDate = Document.CData.ActualDateList[Renritia.Document.CData.GetIndexOfDate(Renritia.Document.CData.DateFilter.FromDate)];
        DateTime endDate = Document.CData.ActualDateList[Renritia.Document.CData.GetIndexOfDate(Renritia.Document.CData.DateFilter.ToDate)];
        lblBeginDate.Text = startDate.ToString(strDateFormat);
        lblLastDate.Text = endDate.ToString(strDateFormat);
      }
      else
      {
        lblBeginDate.Text = Document.CData.ActualStartDate.ToString(strDateFormat);
        lblLastDate.Text = Document.CData.ActualEndDate.ToString(strDateFormat);
      }

      if (System.IO.Path.GetExtension(Document.CData.FileName).ToLower() != ".zax")
      {
        // The current date is shown from the text, tabular or ZAX view.
        if (this.textView != null)
        {
          // The current date is formatted with the same pattern as the range labels, so all dates
          // on the form read alike.
          lblCurrentDate.Text = textView.currentDate.ToString(strDateFormat);
        }
        else if (this.tabView != null)
        {
          lblCurrentDate.Text = tabView.currentDate.ToString(strDateFormat);
        }
        else
        {
          lblCurrentDate.Text = tabViewZAX.currentDate.ToString(strDateFormat);
        }
        // lblDateFormat is hidden and only holds the format string chosen in the Load handler.
        lblDateFormat.Text = strDateFormat;
      }
      else
      {
        // For .zax files the current-date option is disabled and the entire range is preselected,
        // overriding the earlier rbCurrentDate.Select().
        rbCurrentDate.Enabled = false;
        rbEntireRng.Checked = true;
      }
    }

    /// <summary>
    /// Localizeation function for Controls on the form
    /// </summary>
    public override void Localize()
    {
      AuditHandler.Trace("Enter: Reports_RangeSelect_Localize");
      this.Text = ControlResource.Reports_RangeSelect;
      btnCancel.Text = ControlResource.Cancel;
      btnOK.Text = ControlResource.OK;
      rbEntireRng.Text = ControlResource.Reports_ExportEntireRange;
      rbCurrentDate.Text = ControlResource.Reports_ExportCurrentDate;
      // The " : " suffix is added here rather than stored in the resource strings.
      lblStartDate.Text = ControlResource.Reports_StartDate + " : ";
      lblEndDate.Text = ControlResource.Reports_EndDate + " : ";
      AuditHandler.Trace("Exit: Reports_RangeSelect_Localize");
    }

    /// <summary>
    /// Handles the Cancel button click event.
    /// Dialog Result is set to Cancel.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      // result is set before Close so it is already in place when the caller reads it after the
      // form closes.
      result = DialogResult.Cancel;
      this.Close();
    }

    /// <summary>
    /// Handles the OK button click event.
    /// Mainform's variable is set  according to radio button selection(dates in range or current date).
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      // If neither radio button is checked, ExportEntireFile keeps its previous value while result
      // still becomes OK.
      if (rbEntireRng.Checked == true)
      {
        mainForm.ExportEntireFile = true;
      }
      else if (rbCurrentDate.Checked == true)
      {
        mainForm.ExportEntireFile = false;
      }
      result = DialogResult.OK;
      this.Close();
    }
  }
}
