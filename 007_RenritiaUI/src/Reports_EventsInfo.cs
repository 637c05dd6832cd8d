/*
 * Shows Field records taken from CData as a flat list: each record's name, followed by its
 * elements indented four spaces. Three entry points fill the list. UpdateEventInfo shows the
 * events between two dates, with the virtual date in the label. ShowFileSummary shows the file
 * information plus either the extraction records or the enhanced header, then opens the form
 * modally. UpdateConfigInfo shows the configuration at a date and keeps its unit model number.
 * Each entry point logs exceptions instead of rethrowing, so a CData failure before ShowFields
 * leaves the earlier list in place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Document;
using static Renritia.Document.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// Lists, for the open data file, the events between two dates, the file summary, or the
    /// configuration current at a date, one line per element under the name of its record.
    /// </summary>
    public class Reports_EventsInfo : BaseForm
    {
        /// <summary>
        /// Fixed at construction; the main form finds this window by it through GetEventType.
        /// </summary>
        private readonly EventInfoWindow eventType;
        private MainForm mainForm;
        /// <summary>
        /// Stays empty until UpdateConfigInfo finds a configuration record. A later call that finds
        /// none leaves the earlier value in place.
        /// </summary>
        private string unitModelNumber = string.Empty;

        public Reports_EventsInfo(EventInfoWindow eventType, MainForm mainForm)
        {
            this.eventType = eventType;
            this.mainForm = mainForm;
            InitializeComponent();
            // Localized in the constructor because this form has no Load handler.
            Localize();
        }

        /// <summary>
        /// The key the main form keeps this window under.
        /// </summary>
        public EventInfoWindow GetEventType()
        {
            return eventType;
        }

        /// <summary>
        /// The unit model number of the configuration shown by UpdateConfigInfo.
        /// </summary>
        public string UnitModelNumber
        {
            get { return unitModelNumber; }
        }

        /// <summary>
        /// Lists the events recorded between the two dates.
        /// </summary>
        public void UpdateEventInfo(DateTime fromDate, DateTime toDate, DateTime virtualDate)
        {
            try
            {
                List<Field> fields;
                // The list may come back null; ShowFields then shows an empty list.
                CData.GetEventsByDateTime(fromDate, toDate, out fields);
                // The label shows virtualDate, not fromDate or toDate, in the current culture's
                // default DateTime format.
                lblEventDate.Text = string.Format("{0} {1}", ControlResource.Reports_EventInfo_lblEventDate, virtualDate);
                ShowFields(fields);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Shows the summary of the file: its information and extraction records at the end date.
        /// </summary>
        public void ShowFileSummary()
        {
            try
            {
                List<Field> fields = new List<Field>();
                List<Field> part;
                // Dates are passed as OLE Automation values, so EndDate is taken as a double count
                // of days. The records are added only when the call returns true with a non-null
                // list.
                if (CData.GetFileInfo(out part, CData.EndDate.ToOADate()) && part != null)
                {
                    fields.AddRange(part);
                }
                // A data link file's header records are in its enhanced header (field 142), which
                // the extraction query finds only by a U2 version.
                if (CData.DCXFileFormat == DCXFormatType.DataLink && CData.GetEventData(out part))
                {
                    // FindAll keeps only records whose ID is "142".
                    fields.AddRange(part.FindAll(field => field.ID == "142"));
                }
                else if (CData.GetExtractionInfo(out part, CData.EndDate.ToOADate()) && part != null)
                {
                    // Also reached for a data link file when GetEventData returns false.
                    fields.AddRange(part);
                }
                // The caption changes to the summary title, and the date label is emptied because
                // a summary has no single date.
                this.Text = ControlResource.Reports_EventInfo_FileSummary;
                lblEventDate.Text = string.Empty;
                ShowFields(fields);
                // Unlike the other two entry points, this one opens the form itself, modally, and
                // returns only when the form is closed.
                this.ShowDialog();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Lists the configuration in force at the date and keeps its unit model number.
        /// </summary>
        public void UpdateConfigInfo(DateTime config)
        {
            try
            {
                Field field;
                // The date reaches CData as an OLE Automation value.
                CData.GetCurrentConfigInitialInfo(out field, config.ToOADate());
                this.Text = ControlResource.Reports_EventInfo_CurrentConfig;
                lblEventDate.Text = string.Format("{0} {1}", ControlResource.Reports_EventInfo_lblEventDate, config);
                List<Field> fields = new List<Field>();
                // With no configuration record the list is cleared and unitModelNumber keeps its
                // previous value.
                if (field != null)
                {
                    fields.Add(field);
                    // The model number is looked up by element name within the record just found.
                    unitModelNumber = CData.GetTextForElement("UnitModelNumber", field);
                }
                ShowFields(fields);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void ShowFields(List<Field> fields)
        {
            // BeginUpdate and EndUpdate suspend redrawing while many items are added.
            lstInfo.BeginUpdate();
            lstInfo.Items.Clear();
            if (fields != null)
            {
                foreach (Field field in fields)
                {
                    lstInfo.Items.Add(field.Name);
                    // A record with no elements shows only its name.
                    if (field.Element == null)
                    {
                        continue;
                    }
                    foreach (FieldElement element in field.Element)
                    {
                        // A record "Header" with two elements becomes "Header", "    text1", "
                        // text2".
                        lstInfo.Items.Add("    " + CData.GetTextForElement(element, field, false));
                    }
                }
            }
            lstInfo.EndUpdate();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public override void Localize()
        {
            // Only the button text is set here; the caption and date label are set by the update
            // methods.
            btnClose.Text = ControlResource.Reports_EventInfo_btnClose;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblEventDate;
        private System.Windows.Forms.ListBox lstInfo;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.lblEventDate = new System.Windows.Forms.Label();
            this.lstInfo = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblEventDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEventDate.Name = "lblEventDate";
            this.lblEventDate.Size = new System.Drawing.Size(420, 22);
            this.lblEventDate.TabIndex = 0;
            this.lstInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstInfo.FormattingEnabled = true;
            this.lstInfo.HorizontalScrollbar = true;
            this.lstInfo.Location = new System.Drawing.Point(6, 26);
            this.lstInfo.Name = "lstInfo";
            this.lstInfo.Size = new System.Drawing.Size(408, 368);
            this.lstInfo.TabIndex = 1;
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(339, 402);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(420, 432);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lstInfo);
            this.Controls.Add(this.lblEventDate);
            this.Name = "Reports_EventsInfo";
            this.Text = "Event Information";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
