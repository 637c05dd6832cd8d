/*
 * Lets the user change the color, line style and line width of one chart series at a time, where a
 * series is a sensor or a setpoint that is enabled and visible for the given graph type. The
 * constructor walks both filters once to map each acronym to its lookup key. The load handler then
 * fills the width and series lists, and picking a series copies its stored settings into the
 * controls. Apply writes the controls back through the matching filter and refreshes the report
 * screens, and Close saves both filters to file. Sensors are checked before setpoints, so an
 * acronym found in both resolves to the sensor.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Renritia.Common.Resources;
using static Renritia.Document.Enumerations;
using Renritia.Document;
using System.IO;
using Renritia.Common;

#endregion
namespace Renritia.UI
{
    public class Reports_LegendProperties : BaseForm
    {
        private MainForm mainForm = null;
        private Renritia.Document.Enumerations.GraphType graphtype;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBxSeries;
        private System.Windows.Forms.Label labelSeriesBox;
        /// <summary>
        /// Maps each sensor acronym, which is the text shown in the series list, to the sensor name
        /// that SensorFilter.GetSensor and UpdateSensorColorProperties take as their key.
        /// </summary>
        private Dictionary<string, string> sensorIDDict = new Dictionary<string, string>();
        /// <summary>
        /// Maps each setpoint acronym to the setpoint number that SetPointFilter uses as its key.
        /// </summary>
        private Dictionary<string, int> setPointFilterDict = new Dictionary<string, int>(); 
        private System.Windows.Forms.Label labelLineColor;
        private System.Windows.Forms.ColorDialog colorDialogLineColor;
        private System.Windows.Forms.Label labelColorIndicator;
        private System.Windows.Forms.Button btnPalette;
        private System.Windows.Forms.Label labelLineStyle;
        private System.Windows.Forms.ComboBox comboBxLineStyle;
        private System.Windows.Forms.GroupBox groupBoxLineRepresentation;
        private System.Windows.Forms.ComboBox comboBxLineWidth;
        private System.Windows.Forms.Label labelLineWidth;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.TextBox txtCondition;
        private System.Windows.Forms.Label lblPixel;

        public Reports_LegendProperties(MainForm mainform,string graphType)
        {
            this.mainForm = mainform;
            // Enum.Parse throws if graphType names no GraphType member; graphtype must be set
            // before the loops below, because they select series by graph type.
            graphtype = (GraphType)Enum.Parse(typeof(GraphType), graphType);
            InitializeComponent();
            strSensors tstrSensor;
            // Dictionary.Add throws on a repeated key, so each acronym must be unique among the
            // sensors, and likewise among the setpoints below.
            while (SensorFilter.GetNextEnableAndVisibleSensor(graphtype, out tstrSensor))
            {
                sensorIDDict.Add(tstrSensor.Acronym, tstrSensor.sensorName);
            }
            strSetPoint tstrSetPoint;
            while (SetPointFilter.GetNextEnableAndVisibleSetpoint(graphtype, out tstrSetPoint))
            {
                setPointFilterDict.Add(tstrSetPoint.Acronym, tstrSetPoint.Number);
            }
        }


        /// <summary>
        /// Width items 1 to 6 must be added before PopulateForm, because selecting the first series
        /// sets the width list's SelectedItem to the stored width as text, e.g. width 3 selects
        /// item "3".
        /// </summary>
        private void Reports_LegendProperties_Load(object sender, EventArgs e)
        {
            Localize();
            comboBxLineWidth.Items.Add("1");
            comboBxLineWidth.Items.Add("2");
            comboBxLineWidth.Items.Add("3");
            comboBxLineWidth.Items.Add("4");
            comboBxLineWidth.Items.Add("5");
            comboBxLineWidth.Items.Add("6");
            PopulateForm();      
        }

        public override void Localize()
        {
            this.Text = ControlResource.Reports_LegendProperties;

            btnApply.Text = ControlResource.Reports_LegendProperties_btnApply;
            btnClose.Text = ControlResource.Close;

            labelSeriesBox.Text = ControlResource.Reports_LegendProperties_lblSeries;
            labelLineWidth.Text = ControlResource.Reports_LegendProperties_lblLineWidth;
            labelLineStyle.Text = ControlResource.Reports_LegendProperties_lblLineStyle;
            labelLineColor.Text = ControlResource.Reports_LegendProperties_lblLineColor;
            txtCondition.Text = ControlResource.Reports_LegendProperties_txtCondition;
        }

        //Populate control with items
        private void PopulateForm()
        {
           // Load sensors from sensor filter
            strSensors tSensors;
            // The series list shows every sensor acronym first, then every setpoint acronym.
            while (SensorFilter.GetNextEnableAndVisibleSensor(graphtype, out tSensors))
            {
                comboBxSeries.Items.Add(tSensors.Acronym.ToString());
            }
            // Load SetPoints from SetPoint filter
            strSetPoint tSetPoints;
            while (SetPointFilter.GetNextEnableAndVisibleSetpoint(graphtype, out tSetPoints))
            {
                comboBxSeries.Items.Add(tSetPoints.Acronym.ToString());
            } 
            //Load the first sensor details
            if (comboBxSeries.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which loads the first series'
                // settings; with no series the controls keep their designer defaults.
                comboBxSeries.SelectedIndex = 0;
            }

          
        }

        private void comboBxSeries_SelectedIndexChanged(object sender, EventArgs e)
        {          
            // The selected text is the acronym, and it is looked up through the two dictionaries.
            // LineStyle.ToString() must equal one of the designer's style strings, such as
            // "Solid", for a style to appear selected.
            if (sensorIDDict.ContainsKey(comboBxSeries.Text.ToString()))
            {
                strSensors tempStrSensor;
                SensorFilter.GetSensor(sensorIDDict[comboBxSeries.Text.ToString()], out tempStrSensor);
                labelColorIndicator.BackColor = tempStrSensor.Color;
                comboBxLineStyle.SelectedItem = tempStrSensor.LineStyle.ToString();
                comboBxLineWidth.SelectedItem = tempStrSensor.LineWidth.ToString();
            }
            else if (setPointFilterDict.ContainsKey(comboBxSeries.Text.ToString()))
            {
                strSetPoint tempstrSetPoint; 
                SetPointFilter.GetSetPoint(setPointFilterDict[comboBxSeries.Text.ToString()], out tempstrSetPoint);
                labelColorIndicator.BackColor = tempstrSetPoint.color;
                comboBxLineStyle.SelectedItem = tempstrSetPoint.LineStyle.ToString();
                comboBxLineWidth.SelectedItem = tempstrSetPoint.LineWidth.ToString();
            }
            this.Refresh();
            
         }

        /// <summary>
        /// ColorDialog only changes Color when the user presses OK, so on cancel the indicator
        /// keeps the color it started with.
        /// </summary>
        private void labelColorIndicator_Click(object sender, EventArgs e)
        {
            colorDialogLineColor.Color = labelColorIndicator.BackColor;
            colorDialogLineColor.ShowDialog();
            labelColorIndicator.BackColor = colorDialogLineColor.Color;
        }

        /// <summary>
        /// Handler for the palette button; it does the same as clicking the color indicator.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            colorDialogLineColor.Color = labelColorIndicator.BackColor;
            colorDialogLineColor.ShowDialog();
            labelColorIndicator.BackColor = colorDialogLineColor.Color;
        }

        /// <summary>
        /// Reads the indicator color, the style text and the width text. int.Parse needs a width to
        /// be selected, because empty text throws FormatException.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;            
            Color newColor = labelColorIndicator.BackColor;
            string newlinestyle = comboBxLineStyle.Text;
            int newSize = (int.Parse(comboBxLineWidth.Text));
            if (sensorIDDict.ContainsKey(comboBxSeries.Text.ToString()))
            {
                SensorFilter.UpdateSensorColorProperties(sensorIDDict[comboBxSeries.Text.ToString()], newColor, newlinestyle, newSize);
            }
            else if (setPointFilterDict.ContainsKey(comboBxSeries.Text.ToString()))
            {
                SetPointFilter.UpdateSetPointColorProperties(setPointFilterDict[comboBxSeries.Text.ToString()], newColor, newlinestyle, newSize);
            }
            // The flag is set before RefreshReportScreens so that the refresh runs with
            // LegendPropChanged in place.
            UIManager.dataFilter = DataFilter.LegendPropChanged;
            mainForm.RefreshReportScreens();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// For the CNH and API formats, the sensor filter is also written to that format's default
        /// file in the common temp folder, but only when that file already exists. Both filters are
        /// then saved to their current file names whatever the format. The button's DialogResult is
        /// Cancel, which closes a modal dialog once this handler returns.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (CData.DCXFileFormat == DCXFormatType.CNH)
            {
        
                string fileName = Common.Utilities.glCommonFolderLocationString + "\\temp\\ZenDefaultFilter.sen";

                if (System.IO.File.Exists(fileName))
                {
                    SensorFilter.SaveFilterToFile(fileName);
                }
               

            }
            else if (CData.DCXFileFormat == DCXFormatType.API)
            {
                 string fileName = Common.Utilities.glCommonFolderLocationString + "\\temp\\defaultFilter.sen";

                 if (System.IO.File.Exists(fileName))
                {
                    SensorFilter.SaveFilterToFile(fileName);
                }
            
            }

           

            SensorFilter.SaveFilterToFile(SensorFilter.m_strFileName);
            SetPointFilter.SaveFilterToFile(SetPointFilter.m_strFileName);

        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and it has been set.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Creates and places the controls and wires the load, selection, click and apply handlers.
        /// The line style strings added here are the values that selection matches against and that
        /// Apply passes on as the new style.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reports_LegendProperties));
            this.comboBxSeries = new System.Windows.Forms.ComboBox();
            this.labelSeriesBox = new System.Windows.Forms.Label();
            this.labelLineColor = new System.Windows.Forms.Label();
            this.colorDialogLineColor = new System.Windows.Forms.ColorDialog();
            this.labelColorIndicator = new System.Windows.Forms.Label();
            this.labelLineStyle = new System.Windows.Forms.Label();
            this.comboBxLineStyle = new System.Windows.Forms.ComboBox();
            this.groupBoxLineRepresentation = new System.Windows.Forms.GroupBox();
            this.lblPixel = new System.Windows.Forms.Label();
            this.txtCondition = new System.Windows.Forms.TextBox();
            this.comboBxLineWidth = new System.Windows.Forms.ComboBox();
            this.labelLineWidth = new System.Windows.Forms.Label();
            this.btnPalette = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.groupBoxLineRepresentation.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBxSeries
            // 
            this.comboBxSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBxSeries.FormattingEnabled = true;
            this.comboBxSeries.Location = new System.Drawing.Point(82, 14);
            this.comboBxSeries.MaxDropDownItems = 32;
            this.comboBxSeries.Name = "comboBxSeries";
            this.comboBxSeries.Size = new System.Drawing.Size(199, 21);
            this.comboBxSeries.TabIndex = 0;
            this.comboBxSeries.SelectedIndexChanged += new System.EventHandler(this.comboBxSeries_SelectedIndexChanged);
            // 
            // labelSeriesBox
            // 
            this.labelSeriesBox.AutoSize = true;
            this.labelSeriesBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSeriesBox.Location = new System.Drawing.Point(20, 15);
            this.labelSeriesBox.Name = "labelSeriesBox";
            this.labelSeriesBox.Size = new System.Drawing.Size(48, 15);
            this.labelSeriesBox.TabIndex = 1;
            this.labelSeriesBox.Text = "Series";
            // 
            // labelLineColor
            // 
            this.labelLineColor.AutoSize = true;
            this.labelLineColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLineColor.Location = new System.Drawing.Point(6, 17);
            this.labelLineColor.Name = "labelLineColor";
            this.labelLineColor.Size = new System.Drawing.Size(73, 15);
            this.labelLineColor.TabIndex = 2;
            this.labelLineColor.Text = "Line Color";
            // 
            // colorDialogLineColor
            // 
            this.colorDialogLineColor.AnyColor = true;
            this.colorDialogLineColor.Color = System.Drawing.Color.Red;
            this.colorDialogLineColor.SolidColorOnly = true;
            // 
            // labelColorIndicator
            // 
            this.labelColorIndicator.AutoSize = true;
            this.labelColorIndicator.BackColor = System.Drawing.Color.Green;
            this.labelColorIndicator.Location = new System.Drawing.Point(129, 19);
            this.labelColorIndicator.Name = "labelColorIndicator";
            this.labelColorIndicator.Size = new System.Drawing.Size(106, 13);
            this.labelColorIndicator.TabIndex = 3;
            this.labelColorIndicator.Text = "                                 ";
            this.labelColorIndicator.Click += new System.EventHandler(this.labelColorIndicator_Click);
            // 
            // labelLineStyle
            // 
            this.labelLineStyle.AutoSize = true;
            this.labelLineStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLineStyle.Location = new System.Drawing.Point(6, 64);
            this.labelLineStyle.Name = "labelLineStyle";
            this.labelLineStyle.Size = new System.Drawing.Size(70, 15);
            this.labelLineStyle.TabIndex = 5;
            this.labelLineStyle.Text = "Line Style";
            // 
            // comboBxLineStyle
            // 
            this.comboBxLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBxLineStyle.FormattingEnabled = true;
            this.comboBxLineStyle.Items.AddRange(new object[] {
            "Solid",
            "Dashes",
            "Dotted",
            "Dash Dot",
            "Dash Dot Dot"});
            this.comboBxLineStyle.Location = new System.Drawing.Point(130, 63);
            this.comboBxLineStyle.Name = "comboBxLineStyle";
            this.comboBxLineStyle.Size = new System.Drawing.Size(103, 21);
            this.comboBxLineStyle.TabIndex = 6;
            // 
            // groupBoxLineRepresentation
            // 
            this.groupBoxLineRepresentation.Controls.Add(this.lblPixel);
            this.groupBoxLineRepresentation.Controls.Add(this.txtCondition);
            this.groupBoxLineRepresentation.Controls.Add(this.comboBxLineWidth);
            this.groupBoxLineRepresentation.Controls.Add(this.labelLineWidth);
            this.groupBoxLineRepresentation.Controls.Add(this.comboBxLineStyle);
            this.groupBoxLineRepresentation.Controls.Add(this.labelLineStyle);
            this.groupBoxLineRepresentation.Controls.Add(this.btnPalette);
            this.groupBoxLineRepresentation.Controls.Add(this.labelColorIndicator);
            this.groupBoxLineRepresentation.Controls.Add(this.labelLineColor);
            this.groupBoxLineRepresentation.Location = new System.Drawing.Point(14, 44);
            this.groupBoxLineRepresentation.Name = "groupBoxLineRepresentation";
            this.groupBoxLineRepresentation.Size = new System.Drawing.Size(292, 193);
            this.groupBoxLineRepresentation.TabIndex = 7;
            this.groupBoxLineRepresentation.TabStop = false;
            // 
            // lblPixel
            // 
            this.lblPixel.AutoSize = true;
            this.lblPixel.Location = new System.Drawing.Point(233, 115);
            this.lblPixel.Name = "lblPixel";
            this.lblPixel.Size = new System.Drawing.Size(52, 13);
            this.lblPixel.TabIndex = 12;
            this.lblPixel.Text = "In Pixel(s)";
            // 
            // txtCondition
            // 
            this.txtCondition.BackColor = System.Drawing.SystemColors.Control;
            this.txtCondition.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCondition.Location = new System.Drawing.Point(12, 153);
            this.txtCondition.Multiline = true;
            this.txtCondition.Name = "txtCondition";
            this.txtCondition.Size = new System.Drawing.Size(230, 33);
            this.txtCondition.TabIndex = 11;
            this.txtCondition.Text = "(Line width must be 1 pixel in order to have a style other than solid)";
            // 
            // comboBxLineWidth
            // 
            this.comboBxLineWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBxLineWidth.FormattingEnabled = true;
            this.comboBxLineWidth.Location = new System.Drawing.Point(130, 111);
            this.comboBxLineWidth.Name = "comboBxLineWidth";
            this.comboBxLineWidth.Size = new System.Drawing.Size(103, 21);
            this.comboBxLineWidth.TabIndex = 8;
            // 
            // labelLineWidth
            // 
            this.labelLineWidth.AutoSize = true;
            this.labelLineWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLineWidth.Location = new System.Drawing.Point(6, 112);
            this.labelLineWidth.Name = "labelLineWidth";
            this.labelLineWidth.Size = new System.Drawing.Size(75, 15);
            this.labelLineWidth.TabIndex = 7;
            this.labelLineWidth.Text = "Line Width";
            // 
            // btnPalette
            // 
            this.btnPalette.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPalette.FlatAppearance.BorderSize = 0;
            this.btnPalette.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPalette.Image = ((System.Drawing.Image)(resources.GetObject("btnPalette.Image")));
            this.btnPalette.Location = new System.Drawing.Point(238, 13);
            this.btnPalette.Name = "btnPalette";
            this.btnPalette.Size = new System.Drawing.Size(22, 22);
            this.btnPalette.TabIndex = 4;
            this.btnPalette.UseVisualStyleBackColor = true;
            this.btnPalette.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(176, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 24);
            this.btnClose.TabIndex = 15;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnApply
            // 
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApply.Location = new System.Drawing.Point(67, 260);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(70, 24);
            this.btnApply.TabIndex = 13;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // Reports_LegendProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 299);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBoxLineRepresentation);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.labelSeriesBox);
            this.Controls.Add(this.comboBxSeries);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Reports_LegendProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Legend Properties";
            this.Load += new System.EventHandler(this.Reports_LegendProperties_Load);
            this.groupBoxLineRepresentation.ResumeLayout(false);
            this.groupBoxLineRepresentation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
