/*
 * Runs a dialog that finds the next or previous occurrence of a chosen event, or of a sensor
 * reading that meets a numeric comparison, and asks the main form to highlight it. The form opens
 * on a small choice panel. The Event or Sensor link swaps in the matching panel, fills its
 * dropdown from the enabled events or sensors, and reads the current graph type from the main
 * form. Both search buttons go through SearchFindNextClicked, which checks the input and calls
 * Search. Search walks event records through CData, or hands sensors to SensorSearch, which works
 * from a list of matching timestamps kept in SensorDateTime. Any result code other than zero
 * becomes a message in DisplayErrorMessage, which can restart the search from the beginning if the
 * user agrees.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Document;
using static Renritia.Document.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// This form is used to search data in Sensors or Events.
    /// </summary>
    /// <remarks>
    /// <history>
    /// <revision number="1.0">Created on 30 Jan 2008.</revision>
    /// </history>
    /// </remarks>
    public class Reports_Search: BaseForm
    {
        /// <summary>
        /// True between a successful Find and the next find-next click. btnFindNext_Click resets
        /// the CData sensor index for Beginning of File only while this is false.
        /// </summary>
        bool searchClicked = false;
        /// <summary>
        /// True while the event panel is active and false for the sensor panel. It picks the branch
        /// in SearchFindNextClicked and Search, and decides which panel's Current Position button
        /// the handlers check after a hit.
        /// </summary>
        bool EventsSelected = true;
        /// <summary>
        /// Holds the ID string of the first event searched; Search sets it only while it is still
        /// empty.
        /// </summary>
        string SearchEventName = string.Empty;
        /// <summary>
        /// Numeric sensor criterion parsed from the text box by SearchFindNextClicked. SensorSearch
        /// rounds it to one decimal before asking CData for matching times.
        /// </summary>
        double criteriaValue = ((float)0.0);

        /// <summary>
        /// Graph type reported by the main form. It is refreshed on each panel switch and each
        /// search, and passed as text to the highlight calls.
        /// </summary>
        Renritia.Document.Enumerations.GraphType graphType;
		/// <summary>
		/// Timestamps at which the selected sensor met the comparison, in the order CData returns
		/// them. Any change of sensor, comparison, value, direction or panel replaces it with an
		/// empty list so it is rebuilt.
		/// </summary>
		List<DateTime> SensorDateTime;
        /// <summary>
        /// Maps each listed event name to its event ID. It is filled when the event panel opens and
        /// lets SearchFindNextClicked turn the shown or typed name back into the ID that Search
        /// needs. The first ID seen for a name is the one kept.
        /// </summary>
        Dictionary<string, int> eventDetails = new Dictionary<string, int>();

		#region Designer Code

		/// <summary>
		/// Owning main form. It supplies the graph type, the active screen and the current
		/// highlight, and it highlights a found item.
		/// </summary>
		private MainForm mainForm;
        /// <summary>
        /// True while the sensor panel is shown. DisplayErrorMessage uses it to choose between the
        /// event and the sensor wording for a filtered result.
        /// </summary>
        private bool SearchSensor = false;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSearchTitle;
		private System.Windows.Forms.LinkLabel lnklEvent;
		private System.Windows.Forms.LinkLabel lnklSensor;
		private System.Windows.Forms.Button btnEvent;
		private System.Windows.Forms.Button btnSensor;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox gbBasicSearch;
		private System.Windows.Forms.ComboBox cbEvents;
		private System.Windows.Forms.Label lblEvents;
		private System.Windows.Forms.Label lblAlarmSearchCriteria;
		private System.Windows.Forms.ComboBox cbAlarmList;
		private System.Windows.Forms.GroupBox gbEventSearch;
		private System.Windows.Forms.GroupBox gbSensorSearch;
		private System.Windows.Forms.ComboBox cbSearchCriteria;
		private System.Windows.Forms.Label lblSensorSearchCriteria;
		private System.Windows.Forms.Label lblSensors;
		private System.Windows.Forms.ComboBox cbSensors;
		private System.Windows.Forms.TextBox tbSensorCriteriaValue;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnBasicSearchCancel;
		private System.Windows.Forms.Button btnFindNext;
		private System.Windows.Forms.GroupBox gbSensorSearchFrom;
		private System.Windows.Forms.RadioButton rbCurrentPos;
        private RadioButton rbBeginOfFile;
        private GroupBox gbEventSearchFrom;
        private RadioButton rbEventCurPos;
        private RadioButton rbEventBeginOfFile;
        private GroupBox gbSearchDirection;
        private RadioButton chkEvtSearchBackward;
        private RadioButton radioButton1;
        private GroupBox groupBox1;
        private RadioButton ckbBackwardSearch;
        private RadioButton radioButton3;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>		
        public Reports_Search(MainForm mainForm)
		{
			// The controls must exist before any handler runs, and the handlers rely on the main
			// form reference stored next.
			InitializeComponent();
			this.mainForm = mainForm;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer's component container only on an explicit dispose, then lets
			// the base form finish.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reports_Search));
            this.lblSearchTitle = new System.Windows.Forms.Label();
            this.lnklEvent = new System.Windows.Forms.LinkLabel();
            this.lnklSensor = new System.Windows.Forms.LinkLabel();
            this.gbBasicSearch = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnSensor = new System.Windows.Forms.Button();
            this.btnEvent = new System.Windows.Forms.Button();
            this.gbSensorSearch = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckbBackwardSearch = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.gbSensorSearchFrom = new System.Windows.Forms.GroupBox();
            this.rbCurrentPos = new System.Windows.Forms.RadioButton();
            this.rbBeginOfFile = new System.Windows.Forms.RadioButton();
            this.tbSensorCriteriaValue = new System.Windows.Forms.TextBox();
            this.cbSearchCriteria = new System.Windows.Forms.ComboBox();
            this.lblSensorSearchCriteria = new System.Windows.Forms.Label();
            this.lblSensors = new System.Windows.Forms.Label();
            this.cbSensors = new System.Windows.Forms.ComboBox();
            this.gbEventSearch = new System.Windows.Forms.GroupBox();
            this.gbSearchDirection = new System.Windows.Forms.GroupBox();
            this.chkEvtSearchBackward = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.gbEventSearchFrom = new System.Windows.Forms.GroupBox();
            this.rbEventCurPos = new System.Windows.Forms.RadioButton();
            this.rbEventBeginOfFile = new System.Windows.Forms.RadioButton();
            this.cbAlarmList = new System.Windows.Forms.ComboBox();
            this.lblAlarmSearchCriteria = new System.Windows.Forms.Label();
            this.lblEvents = new System.Windows.Forms.Label();
            this.cbEvents = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBasicSearchCancel = new System.Windows.Forms.Button();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.gbBasicSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbSensorSearch.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbSensorSearchFrom.SuspendLayout();
            this.gbEventSearch.SuspendLayout();
            this.gbSearchDirection.SuspendLayout();
            this.gbEventSearchFrom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSearchTitle
            // 
            this.lblSearchTitle.AutoSize = true;
            this.lblSearchTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchTitle.Location = new System.Drawing.Point(12, 14);
            this.lblSearchTitle.Name = "lblSearchTitle";
            this.lblSearchTitle.Size = new System.Drawing.Size(193, 13);
            this.lblSearchTitle.TabIndex = 0;
            this.lblSearchTitle.Text = "What do you want to search for?";
            // 
            // lnklEvent
            // 
            this.lnklEvent.AutoSize = true;
            this.lnklEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnklEvent.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnklEvent.LinkColor = System.Drawing.Color.Black;
            this.lnklEvent.Location = new System.Drawing.Point(115, 39);
            this.lnklEvent.Name = "lnklEvent";
            this.lnklEvent.Size = new System.Drawing.Size(40, 13);
            this.lnklEvent.TabIndex = 1;
            this.lnklEvent.TabStop = true;
            this.lnklEvent.Text = "Event";
            this.lnklEvent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklEvent_LinkClicked);
            // 
            // lnklSensor
            // 
            this.lnklSensor.AutoSize = true;
            this.lnklSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnklSensor.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnklSensor.LinkColor = System.Drawing.Color.Black;
            this.lnklSensor.Location = new System.Drawing.Point(115, 64);
            this.lnklSensor.Name = "lnklSensor";
            this.lnklSensor.Size = new System.Drawing.Size(46, 13);
            this.lnklSensor.TabIndex = 2;
            this.lnklSensor.TabStop = true;
            this.lnklSensor.Text = "Sensor";
            this.lnklSensor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklSensor_LinkClicked);
            // 
            // gbBasicSearch
            // 
            this.gbBasicSearch.Controls.Add(this.pictureBox1);
            this.gbBasicSearch.Controls.Add(this.btnSensor);
            this.gbBasicSearch.Controls.Add(this.btnEvent);
            this.gbBasicSearch.Controls.Add(this.lnklSensor);
            this.gbBasicSearch.Controls.Add(this.lnklEvent);
            this.gbBasicSearch.Controls.Add(this.lblSearchTitle);
            this.gbBasicSearch.Location = new System.Drawing.Point(3, -3);
            this.gbBasicSearch.Name = "gbBasicSearch";
            this.gbBasicSearch.Size = new System.Drawing.Size(218, 93);
            this.gbBasicSearch.TabIndex = 7;
            this.gbBasicSearch.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Renritia.UI.Properties.Resources.Search;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(26, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 38);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // btnSensor
            // 
            this.btnSensor.Image = global::Renritia.UI.Properties.Resources.RightArrow;
            this.btnSensor.Location = new System.Drawing.Point(90, 63);
            this.btnSensor.Name = "btnSensor";
            this.btnSensor.Size = new System.Drawing.Size(17, 17);
            this.btnSensor.TabIndex = 4;
            this.btnSensor.UseVisualStyleBackColor = true;
            this.btnSensor.Click += new System.EventHandler(this.btnSensor_Click);
            // 
            // btnEvent
            // 
            this.btnEvent.Image = global::Renritia.UI.Properties.Resources.RightArrow;
            this.btnEvent.Location = new System.Drawing.Point(90, 37);
            this.btnEvent.Name = "btnEvent";
            this.btnEvent.Size = new System.Drawing.Size(17, 18);
            this.btnEvent.TabIndex = 3;
            this.btnEvent.UseVisualStyleBackColor = true;
            this.btnEvent.Click += new System.EventHandler(this.btnEvent_Click);
            // 
            // gbSensorSearch
            // 
            this.gbSensorSearch.Controls.Add(this.groupBox1);
            this.gbSensorSearch.Controls.Add(this.gbSensorSearchFrom);
            this.gbSensorSearch.Controls.Add(this.tbSensorCriteriaValue);
            this.gbSensorSearch.Controls.Add(this.cbSearchCriteria);
            this.gbSensorSearch.Controls.Add(this.lblSensorSearchCriteria);
            this.gbSensorSearch.Controls.Add(this.lblSensors);
            this.gbSensorSearch.Controls.Add(this.cbSensors);
            this.gbSensorSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSensorSearch.Location = new System.Drawing.Point(3, -3);
            this.gbSensorSearch.Name = "gbSensorSearch";
            this.gbSensorSearch.Size = new System.Drawing.Size(363, 221);
            this.gbSensorSearch.TabIndex = 18;
            this.gbSensorSearch.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckbBackwardSearch);
            this.groupBox1.Controls.Add(this.radioButton3);
            this.groupBox1.Location = new System.Drawing.Point(8, 162);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(349, 51);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search Direction";
            // 
            // ckbBackwardSearch
            // 
            this.ckbBackwardSearch.AutoSize = true;
            this.ckbBackwardSearch.Location = new System.Drawing.Point(191, 19);
            this.ckbBackwardSearch.Name = "ckbBackwardSearch";
            this.ckbBackwardSearch.Size = new System.Drawing.Size(73, 17);
            this.ckbBackwardSearch.TabIndex = 1;
            this.ckbBackwardSearch.Text = "Backward";
            this.ckbBackwardSearch.UseVisualStyleBackColor = true;
            this.ckbBackwardSearch.CheckedChanged += new System.EventHandler(this.ckbBackwardSearch_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Checked = true;
            this.radioButton3.Location = new System.Drawing.Point(14, 19);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(63, 17);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Forward";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // gbSensorSearchFrom
            // 
            this.gbSensorSearchFrom.Controls.Add(this.rbCurrentPos);
            this.gbSensorSearchFrom.Controls.Add(this.rbBeginOfFile);
            this.gbSensorSearchFrom.Location = new System.Drawing.Point(7, 105);
            this.gbSensorSearchFrom.Name = "gbSensorSearchFrom";
            this.gbSensorSearchFrom.Size = new System.Drawing.Size(350, 51);
            this.gbSensorSearchFrom.TabIndex = 20;
            this.gbSensorSearchFrom.TabStop = false;
            this.gbSensorSearchFrom.Text = "Search From:";
            // 
            // rbCurrentPos
            // 
            this.rbCurrentPos.AutoSize = true;
            this.rbCurrentPos.Location = new System.Drawing.Point(192, 24);
            this.rbCurrentPos.Name = "rbCurrentPos";
            this.rbCurrentPos.Size = new System.Drawing.Size(99, 17);
            this.rbCurrentPos.TabIndex = 15;
            this.rbCurrentPos.Text = "Current Position";
            this.rbCurrentPos.UseVisualStyleBackColor = true;
            // 
            // rbBeginOfFile
            // 
            this.rbBeginOfFile.AutoSize = true;
            this.rbBeginOfFile.Checked = true;
            this.rbBeginOfFile.Location = new System.Drawing.Point(15, 24);
            this.rbBeginOfFile.Name = "rbBeginOfFile";
            this.rbBeginOfFile.Size = new System.Drawing.Size(103, 17);
            this.rbBeginOfFile.TabIndex = 14;
            this.rbBeginOfFile.TabStop = true;
            this.rbBeginOfFile.Text = "Beginning of File";
            this.rbBeginOfFile.UseVisualStyleBackColor = true;
            // 
            // tbSensorCriteriaValue
            // 
            this.tbSensorCriteriaValue.Location = new System.Drawing.Point(144, 79);
            this.tbSensorCriteriaValue.Name = "tbSensorCriteriaValue";
            this.tbSensorCriteriaValue.Size = new System.Drawing.Size(35, 20);
            this.tbSensorCriteriaValue.TabIndex = 17;
            this.tbSensorCriteriaValue.Text = "0";
            this.tbSensorCriteriaValue.TextChanged += new System.EventHandler(this.tbSensorCriteriaValue_TextChanged);
            // 
            // cbSearchCriteria
            // 
            this.cbSearchCriteria.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbSearchCriteria.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbSearchCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSearchCriteria.FormattingEnabled = true;
            this.cbSearchCriteria.Location = new System.Drawing.Point(7, 78);
            this.cbSearchCriteria.Name = "cbSearchCriteria";
            this.cbSearchCriteria.Size = new System.Drawing.Size(131, 21);
            this.cbSearchCriteria.TabIndex = 12;
            this.cbSearchCriteria.SelectedIndexChanged += new System.EventHandler(this.cbSearchCriteria_SelectedIndexChanged);
            // 
            // lblSensorSearchCriteria
            // 
            this.lblSensorSearchCriteria.AutoSize = true;
            this.lblSensorSearchCriteria.Location = new System.Drawing.Point(4, 62);
            this.lblSensorSearchCriteria.Name = "lblSensorSearchCriteria";
            this.lblSensorSearchCriteria.Size = new System.Drawing.Size(112, 13);
            this.lblSensorSearchCriteria.TabIndex = 11;
            this.lblSensorSearchCriteria.Text = "Sensor Search Criteria";
            // 
            // lblSensors
            // 
            this.lblSensors.AutoSize = true;
            this.lblSensors.Location = new System.Drawing.Point(4, 16);
            this.lblSensors.Name = "lblSensors";
            this.lblSensors.Size = new System.Drawing.Size(54, 13);
            this.lblSensors.TabIndex = 10;
            this.lblSensors.Text = "Sensors : ";
            // 
            // cbSensors
            // 
            this.cbSensors.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cbSensors.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbSensors.FormattingEnabled = true;
            this.cbSensors.Location = new System.Drawing.Point(7, 34);
            this.cbSensors.Name = "cbSensors";
            this.cbSensors.Size = new System.Drawing.Size(350, 21);
            this.cbSensors.TabIndex = 9;
            this.cbSensors.Text = "Select a Sensor...";
            this.cbSensors.SelectedIndexChanged += new System.EventHandler(this.cbSensors_SelectedIndexChanged);
            // 
            // gbEventSearch
            // 
            this.gbEventSearch.Controls.Add(this.gbSearchDirection);
            this.gbEventSearch.Controls.Add(this.gbEventSearchFrom);
            this.gbEventSearch.Controls.Add(this.cbAlarmList);
            this.gbEventSearch.Controls.Add(this.lblAlarmSearchCriteria);
            this.gbEventSearch.Controls.Add(this.lblEvents);
            this.gbEventSearch.Controls.Add(this.cbEvents);
            this.gbEventSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbEventSearch.Location = new System.Drawing.Point(3, -3);
            this.gbEventSearch.Name = "gbEventSearch";
            this.gbEventSearch.Size = new System.Drawing.Size(363, 221);
            this.gbEventSearch.TabIndex = 17;
            this.gbEventSearch.TabStop = false;
            // 
            // gbSearchDirection
            // 
            this.gbSearchDirection.Controls.Add(this.chkEvtSearchBackward);
            this.gbSearchDirection.Controls.Add(this.radioButton1);
            this.gbSearchDirection.Location = new System.Drawing.Point(8, 162);
            this.gbSearchDirection.Name = "gbSearchDirection";
            this.gbSearchDirection.Size = new System.Drawing.Size(349, 51);
            this.gbSearchDirection.TabIndex = 24;
            this.gbSearchDirection.TabStop = false;
            this.gbSearchDirection.Text = "Search Direction";
            // 
            // chkEvtSearchBackward
            // 
            this.chkEvtSearchBackward.AutoSize = true;
            this.chkEvtSearchBackward.Location = new System.Drawing.Point(191, 19);
            this.chkEvtSearchBackward.Name = "chkEvtSearchBackward";
            this.chkEvtSearchBackward.Size = new System.Drawing.Size(73, 17);
            this.chkEvtSearchBackward.TabIndex = 1;
            this.chkEvtSearchBackward.Text = "Backward";
            this.chkEvtSearchBackward.UseVisualStyleBackColor = true;
            this.chkEvtSearchBackward.CheckedChanged += new System.EventHandler(this.chkEvtSearchBackward_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(14, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(63, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Forward";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // gbEventSearchFrom
            // 
            this.gbEventSearchFrom.Controls.Add(this.rbEventCurPos);
            this.gbEventSearchFrom.Controls.Add(this.rbEventBeginOfFile);
            this.gbEventSearchFrom.Location = new System.Drawing.Point(7, 105);
            this.gbEventSearchFrom.Name = "gbEventSearchFrom";
            this.gbEventSearchFrom.Size = new System.Drawing.Size(349, 51);
            this.gbEventSearchFrom.TabIndex = 22;
            this.gbEventSearchFrom.TabStop = false;
            this.gbEventSearchFrom.Text = "Search From:";
            // 
            // rbEventCurPos
            // 
            this.rbEventCurPos.AutoSize = true;
            this.rbEventCurPos.Location = new System.Drawing.Point(191, 24);
            this.rbEventCurPos.Name = "rbEventCurPos";
            this.rbEventCurPos.Size = new System.Drawing.Size(99, 17);
            this.rbEventCurPos.TabIndex = 15;
            this.rbEventCurPos.Text = "Current Position";
            this.rbEventCurPos.UseVisualStyleBackColor = true;
            // 
            // rbEventBeginOfFile
            // 
            this.rbEventBeginOfFile.AutoSize = true;
            this.rbEventBeginOfFile.Checked = true;
            this.rbEventBeginOfFile.Location = new System.Drawing.Point(15, 24);
            this.rbEventBeginOfFile.Name = "rbEventBeginOfFile";
            this.rbEventBeginOfFile.Size = new System.Drawing.Size(103, 17);
            this.rbEventBeginOfFile.TabIndex = 14;
            this.rbEventBeginOfFile.TabStop = true;
            this.rbEventBeginOfFile.Text = "Beginning of File";
            this.rbEventBeginOfFile.UseVisualStyleBackColor = true;
            // 
            // cbAlarmList
            // 
            this.cbAlarmList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbAlarmList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbAlarmList.FormattingEnabled = true;
            this.cbAlarmList.Location = new System.Drawing.Point(6, 78);
            this.cbAlarmList.Name = "cbAlarmList";
            this.cbAlarmList.Size = new System.Drawing.Size(351, 21);
            this.cbAlarmList.TabIndex = 12;
            this.cbAlarmList.Text = "Any Alarm";
            // 
            // lblAlarmSearchCriteria
            // 
            this.lblAlarmSearchCriteria.AutoSize = true;
            this.lblAlarmSearchCriteria.Location = new System.Drawing.Point(4, 62);
            this.lblAlarmSearchCriteria.Name = "lblAlarmSearchCriteria";
            this.lblAlarmSearchCriteria.Size = new System.Drawing.Size(290, 13);
            this.lblAlarmSearchCriteria.TabIndex = 11;
            this.lblAlarmSearchCriteria.Text = "Specific Alarm Search Criteria (if searching for Alarm Event) :";
            // 
            // lblEvents
            // 
            this.lblEvents.AutoSize = true;
            this.lblEvents.Location = new System.Drawing.Point(4, 12);
            this.lblEvents.Name = "lblEvents";
            this.lblEvents.Size = new System.Drawing.Size(49, 13);
            this.lblEvents.TabIndex = 10;
            this.lblEvents.Text = "Events : ";
            // 
            // cbEvents
            // 
            this.cbEvents.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cbEvents.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbEvents.FormattingEnabled = true;
            this.cbEvents.Location = new System.Drawing.Point(7, 32);
            this.cbEvents.Name = "cbEvents";
            this.cbEvents.Size = new System.Drawing.Size(350, 21);
            this.cbEvents.TabIndex = 9;
            this.cbEvents.Text = "Select an Event...";
            this.cbEvents.SelectedIndexChanged += new System.EventHandler(this.cbEvents_SelectedIndexChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(48, 224);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(63, 23);
            this.btnSearch.TabIndex = 19;
            this.btnSearch.Text = "Find";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnBack
            // 
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Location = new System.Drawing.Point(148, 224);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(63, 23);
            this.btnBack.TabIndex = 20;
            this.btnBack.Text = "Cancel";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(248, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBasicSearchCancel
            // 
            this.btnBasicSearchCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBasicSearchCancel.Location = new System.Drawing.Point(74, 96);
            this.btnBasicSearchCancel.Name = "btnBasicSearchCancel";
            this.btnBasicSearchCancel.Size = new System.Drawing.Size(63, 23);
            this.btnBasicSearchCancel.TabIndex = 27;
            this.btnBasicSearchCancel.Text = "Cancel";
            this.btnBasicSearchCancel.UseVisualStyleBackColor = true;
            this.btnBasicSearchCancel.Click += new System.EventHandler(this.btnBasicSearchCancel_Click);
            // 
            // btnFindNext
            // 
            this.btnFindNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFindNext.Location = new System.Drawing.Point(48, 224);
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.Size = new System.Drawing.Size(63, 23);
            this.btnFindNext.TabIndex = 28;
            this.btnFindNext.Text = "Search";
            this.btnFindNext.UseVisualStyleBackColor = true;
            this.btnFindNext.Visible = false;
            this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
            // 
            // Reports_Search
            // 
            this.AutoScroll = false;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ClientSize = new System.Drawing.Size(371, 252);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.btnBasicSearchCancel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.gbSensorSearch);
            this.Controls.Add(this.gbEventSearch);
            this.Controls.Add(this.gbBasicSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Reports_Search";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Search";
            this.Load += new System.EventHandler(this.Reports_Search_Load);
            this.gbBasicSearch.ResumeLayout(false);
            this.gbBasicSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbSensorSearch.ResumeLayout(false);
            this.gbSensorSearch.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbSensorSearchFrom.ResumeLayout(false);
            this.gbSensorSearchFrom.PerformLayout();
            this.gbEventSearch.ResumeLayout(false);
            this.gbEventSearch.PerformLayout();
            this.gbSearchDirection.ResumeLayout(false);
            this.gbSearchDirection.PerformLayout();
            this.gbEventSearchFrom.ResumeLayout(false);
            this.gbEventSearchFrom.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        #region Events

        /// <summary>
        /// Handles load event of this form.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void Reports_Search_Load(object sender, EventArgs e)
        {
            // Shows only the choice panel and its Cancel button and shrinks the form to fit. The
            // search panels and the bottom buttons stay hidden until a link or arrow button is
            // used.
            try
            {
                // Localize adds the three comparison items and the localized Any Alarm entry. It
                // must run before the sensor panel reads Items[0] from the comparison list.
                Localize();
                gbBasicSearch.Visible = true;
                btnBasicSearchCancel.Visible = true;
                gbEventSearch.Visible = false;
                gbSensorSearch.Visible = false;
                btnSearch.Visible = false;
                btnBack.Visible = false;
                btnCancel.Visible = false;
                // 170 by 240 fits the choice panel; the event and sensor panels use 300 by 390.
                this.Height = 170;
                this.Width = 240;
                // Resets the shared search index kept by CData at each load, so the first search
                // of a new dialog does not carry on from an earlier position.
                CData.ResetSensorIndex();
                // Starts with an empty timestamp list, so the first sensor search asks CData for
                // fresh times.
                SensorDateTime = new List<DateTime>();
            }
            catch (Exception ex)
            {
                // Errors are logged through the shared exception handler and the dialog stays
                // open.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the link's clicked event of Event link.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void lnklEvent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Dropping the sensor timestamps here means that going back to the sensor panel later
            // always rebuilds them.
            SensorDateTime = new List<DateTime>();
            gbBasicSearch.Visible = false;
            btnBasicSearchCancel.Visible = false;
            gbSensorSearch.Visible = false;
            this.Height = 300;
            this.Width = 390;
            // The title changes to the event search wording; btnBack_Click restores the plain
            // search title.
            this.Text = MessageResource.EventSearch;
            SearchSensor = false;
            gbEventSearch.Visible = true;
            btnSearch.Visible = true;
            // Re-enables Find in case an earlier search left it disabled after throwing.
            btnSearch.Enabled = true;
            btnBack.Visible = true;
            btnCancel.Visible = true;
            EventsSelected = true;
            // Refreshes graphType before the list is built; the highlight calls in Search use it.
            mainForm.GetGraphType(out graphType);
            // Clearing the list before refilling keeps repeated visits to the panel from doubling
            // its entries. eventDetails is cleared below for the same reason.
            cbEvents.Items.Clear();
            cbAlarmList.Visible = true;

            try
            {
                eventDetails.Clear();
                strEvents strEvent;
                bool added = false;
                // GetNextEnableEvent hands back the enabled events one at a time until it returns
                // false. Each one is renamed if needed, filtered, and added to eventDetails and
                // usually to the dropdown.
                while (EventFilter.GetNextEnableEvent(out strEvent))
                {
                    // Event 76 under its longer name is listed under the shorter name with acronym
                    // CIG. If that shorter name is already in eventDetails, the duplicate check
                    // below drops this entry.
                    if (strEvent.ID == 76 && strEvent.EventName == "Controller Information General 2")
                    {
                        strEvent.Acronym = "CIG";
                        strEvent.EventName = "Controller Information General".Trim(); // Event name changes changed by protocol version, so changed the event name for the purpose of listing.
                    }

                    // Only the first event seen with a given name is kept, so each name maps to a
                    // single ID.
                    if (!eventDetails.ContainsKey(strEvent.EventName))
                    {
                        // Outside diagnostic mode a fixed set of IDs is hidden: one set when the
                        // global DCX-file flag is on and another when it is off. In diagnostic
                        // mode every enabled event is listed.
                        if (!Common.Utilities.blnIsDiagMode)
                        {
                            if (Common.Utilities.glblnIsDCXFile)
                            {
                                if (strEvent.ID == 74 || strEvent.ID == 75 || strEvent.ID == 77 || strEvent.ID == 78 || strEvent.ID == 80 || strEvent.ID == 85 || strEvent.ID == 86)
                                    continue;
                            }
                            else if (strEvent.ID == 54 || strEvent.ID == 57 || strEvent.ID == 55)
                                continue;
                        }
                        // The ID is recorded even when the name is not added to the dropdown, so a
                        // name typed into the editable list can still resolve to an ID.
                        eventDetails.Add(strEvent.EventName, strEvent.ID);
                        // Event 82 in a DCX file appears in the list only when the global event-82
                        // search flag is set.
                        if (strEvent.ID == 82 && Common.Utilities.glblnIsDCXFile)
                        {
                            if (Document.Utilities.gblnEvent82Search)
                                cbEvents.Items.Add(strEvent.EventName);
                        }
                        else if (strEvent.EventName.Contains("Temperature Control Mode"))
                        {
                            // Several event names contain Temperature Control Mode. Only the first
                            // one reaching this point is shown, while all of them stay in
                            // eventDetails.
                            if (!added)
                            {
                                cbEvents.Items.Add(strEvent.EventName);
                                added = true; // added the event name only one time into list else it will repeat 4 times by default.
                            }
                        }
                        else
                            cbEvents.Items.Add(strEvent.EventName);
                    }
                }
                // The alarm list is filled and enabled only when the event text already reads
                // Alarm. Otherwise it stays disabled until cbEvents_SelectedIndexChanged sees an
                // alarm event.
                if (cbEvents.Text == "Alarm")
                    LoadAlarmsToDropdown();
                else
                    cbAlarmList.Enabled = false;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the click event of Event button.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void btnEvent_Click(object sender, EventArgs e)
        {
            try
            {
                // Reuses the link handler so the arrow button and the link open the same panel;
                // that handler never reads its event arguments.
                lnklEvent_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
            }
            catch (Exception ex)
            {
                Common.ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the link's clicked event of Sensor link.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void lnklSensor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Discards cached sensor timestamps so the panel always starts with an empty list.
                SensorDateTime = new List<DateTime>();
                gbBasicSearch.Visible = false;
                btnBasicSearchCancel.Visible = false;
                gbEventSearch.Visible = false;
                this.Height = 300;
                this.Width = 390;
                this.Text = MessageResource.SensorSearch;
                // Marks the sensor panel as active for DisplayErrorMessage; EventsSelected below
                // does the same for the search methods.
                SearchSensor = true;
                gbSensorSearch.Visible = true;
                // Selects the first comparison item, which Localize adds as the greater-than
                // wording. This may raise the comparison handler, which only clears the timestamp
                // list.
                cbSearchCriteria.Text = cbSearchCriteria.Items[0].ToString();
                btnSearch.Visible = true;
                btnBack.Visible = true;
                btnCancel.Visible = true;
                EventsSelected = false;
                // Reads the graph type first, because the sensors offered depend on it.
                mainForm.GetGraphType(out graphType);
                cbSensors.Items.Clear();

                // The list restarts the sensor enumeration from the first entry.
                SensorFilter.SensorDicEnumerator = SensorFilter.SensorDic.GetEnumerator();
                strSensors strSensor;
                // Each enabled sensor for the graph type is shown under its name from
                // ElementResource in the current UI culture. If that lookup or the add throws, the
                // raw sensor text is added instead. The shown text is what SensorSearch later
                // resolves back to a sensor.
                while (SensorFilter.GetNextEnableSensor(graphType, out strSensor))
                {
                    try
                    {
                        cbSensors.Items.Add(ElementResource.ResourceManager.GetString
                            (strSensor.sensorText, System.Threading.Thread.CurrentThread.CurrentUICulture));
                    }
                    catch (Exception) { cbSensors.Items.Add(strSensor.sensorText); }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the click event of Cancel button.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes from either search panel; only the choice panel's Cancel clears the graph
                // view's search flag first.
                this.Close();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the click event of Sensor button.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void btnSensor_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the timestamp list and opens the sensor panel through the same path as
                // the link.
                SensorDateTime = new List<DateTime>();
                lnklSensor_LinkClicked(sender, e as LinkLabelLinkClickedEventArgs);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the click event of Cancel button in Find What section.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void btnBasicSearchCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the graph view's shared search flag before closing from the choice panel.
                Reports_GraphView.IsSearchClicked = false;
                this.Close();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the click event of Back button.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns to the choice panel at its smaller size. The lists and radio choices are
                // left as they were; opening a panel again refills its list but keeps those
                // choices.
                Cursor.Current = Cursors.WaitCursor;
                gbBasicSearch.Visible = true;
                btnBasicSearchCancel.Visible = true;
                gbEventSearch.Visible = false;
                gbSensorSearch.Visible = false;
                btnSearch.Visible = false;
                btnBack.Visible = false;
                btnCancel.Visible = false;
                // The find-next button is hidden as well, so reopening a panel always starts with
                // Find.
                btnFindNext.Visible = false;
                this.Height = 170;
                this.Width = 240;
                this.Text = ControlResource.Search;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the click event of Search button.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers the search.
                Cursor.Current = Cursors.WaitCursor;

                //When using the index search for Beginning of File. Reset the search from Dates.
                if (rbEventBeginOfFile.Checked && EventsSelected)
                {
                    CData.ResetSensorIndex();
                }

                // Each panel has its own Beginning of File button, so only the active panel's
                // button causes the reset.
                if (rbBeginOfFile.Checked && !EventsSelected)
                {
                    CData.ResetSensorIndex();
                }

                // found starts at -1 and is replaced by the result code. The button is disabled
                // while the search runs.
                Int32 found = -1;
                btnSearch.Enabled = false;
                found = SearchFindNextClicked(found, false);
                btnSearch.Enabled = true;

                // Zero is treated as a hit. The active panel moves to Current Position so the next
                // search continues from the new highlight, and Find gives way to the find-next
                // button.
                if (found == 0)
                {
                    if (EventsSelected)
                        rbEventCurPos.Checked = true;
                    else if (!EventsSelected)
                        rbCurrentPos.Checked = true;

                    btnSearch.Visible = false;
                    btnFindNext.Visible = true;
                    // Lets the first find-next click after this hit skip the sensor index reset.
                    searchClicked = true;
                }
                else
                    DisplayErrorMessage(found);
            }
            catch (Exception ex)
            {
                // On an exception the graph view's search flag is cleared, since SensorSearch sets
                // it around the highlight call and a throw there would leave it set.
                Reports_GraphView.IsSearchClicked = false;
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the click event of Find button.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void btnFindNext_Click(object sender, EventArgs e)
        {
            try
            {
                //When using the index search for Beginning of File. Reset the search from Dates.
                if (EventsSelected && rbEventBeginOfFile.Checked && !searchClicked)
                {
                    CData.ResetSensorIndex();
                }
                else if (!EventsSelected && rbBeginOfFile.Checked && !searchClicked)
                {
                    CData.ResetSensorIndex();
                }
                Int32 found = -1;
                // Cleared before searching, so only the first find-next after a Find skips the
                // reset.
                searchClicked = false;
                btnFindNext.Enabled = false;
                // Passing true marks a follow-on search. When the same event is still highlighted,
                // Search then starts one millisecond past it.
                found = SearchFindNextClicked(found, true);
                btnFindNext.Enabled = true;

                // On a hit only the Search From choice moves to Current Position; the buttons stay
                // as they are.
                if (found == 0)
                {
                    if (EventsSelected)
                        rbEventCurPos.Checked = true;
                    else if (!EventsSelected)
                        rbCurrentPos.Checked = true;
                }
                else
                    DisplayErrorMessage(found);
            }
            catch (Exception ex)
            {
                Reports_GraphView.IsSearchClicked = false;
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the checked changed event of begain of file radio button.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void rbBeginOfFile_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Choosing Beginning of File clears searchClicked, so the next find-next resets
                // the index again.
                SensorDateTime = new List<DateTime>();
                if (rbBeginOfFile.Checked)
                    searchClicked = false;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the selected index changed event of Events list.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void cbEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Either alarm-type event name enables the alarm list and reloads it from CData.
                // Any other event disables it, which also stops Search from taking the matched
                // field's value as the alarm name.
                if (cbEvents.Text == "Alarm" || cbEvents.Text == "Main Controller Alarm Activity")
                {
                    LoadAlarmsToDropdown();
                }
                else
                    cbAlarmList.Enabled = false;
                // Any change of event brings back Find in place of the find-next button.
                btnFindNext.Visible = false;
                btnSearch.Visible = true;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Orders alarm names for the dropdown by where the first hyphen falls. A hyphen at index 4
        /// or earlier, or none at all (IndexOf gives -1), puts the name in the first group; a later
        /// hyphen puts it in the second. Each group is sorted with AlphanumComparator and the first
        /// group comes first, so 'ab1-x' (hyphen at 3) precedes 'abcdefg-y' (hyphen at 7).
        /// </summary>
        private List<string> SortAlarms()
        {
            List<string> alarmList = new List<string>();
            // Copying into an array gives the loop a fixed snapshot of CData.AlarmList.
            string[] data = new string[CData.AlarmList.Count];
            CData.AlarmList.CopyTo(data);
            ArrayList compartment1 = new ArrayList();
            ArrayList compartment2 = new ArrayList();
            foreach (string alarmValue in data)
            {
                int value = alarmValue.IndexOf('-');
                if (value <= 4)
                    compartment1.Add(alarmValue);
                else if (value > 4)
                    compartment2.Add(alarmValue);

            }
            // Both groups use the same comparator; their relative order is set by the two loops
            // that follow.
            compartment1.Sort(new AlphanumComparator());
            compartment2.Sort(new AlphanumComparator());
            foreach (string value in compartment1)
            {
                alarmList.Add(value);

            }

            foreach (string value in compartment2)
            {
                alarmList.Add(value);

            }

            return alarmList;
        }
     

        /// <summary>
        /// To load alarm names in the drop down.
        /// </summary>
        private void LoadAlarmsToDropdown()
        {
            // Enabling the list is what makes Search take the matched field's value as the alarm
            // name.
            cbAlarmList.Enabled = true;
            this.cbAlarmList.Items.Clear();
            // Any Alarm is always the first entry, and Search treats it as no specific alarm.
            this.cbAlarmList.Items.Add("Any Alarm");
            List<string> alarmList = SortAlarms();
            for (int x = 0; x < alarmList.Count; x++)
            {
                // Blank and whitespace-only names are left out of the dropdown.
                if (alarmList[x] != null && !string.IsNullOrEmpty(alarmList[x].ToString().Trim()))
                {
                    this.cbAlarmList.Items.Add(alarmList[x].ToString());
                }
            }
        }

        /// <summary>
        /// Handles the text changed event of sensor criteria text box.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void tbSensorCriteriaValue_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any edit of the value makes the stored sensor timestamps stale.
                SensorDateTime = new List<DateTime>();
                if (tbSensorCriteriaValue.Text.Length != 0)
                {
                    if (tbSensorCriteriaValue.Text.Length == 1)
                    {
                        // A lone minus sign is let through so that a negative number can be typed.
                        if (tbSensorCriteriaValue.Text == "-")
                            return;
                    }
                    float result;
                    // Parses with the culture in Common.Utilities. When the text stops being a
                    // number the last character is dropped, so typing 12a leaves 12. Clear and
                    // AppendText raise this handler again, and that pass checks the shortened
                    // text.
                    if (!System.Single.TryParse(tbSensorCriteriaValue.Text, System.Globalization.NumberStyles.Number,
                        Common.Utilities.culture, out result))
                    {
                        string value1 = tbSensorCriteriaValue.Text.Remove(tbSensorCriteriaValue.Text.Length - 1);
                        tbSensorCriteriaValue.Clear();
                        // AppendText leaves the caret at the end of the shortened text.
                        tbSensorCriteriaValue.AppendText(value1);
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the checked changed event of backward radio button.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void ckbBackwardSearch_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SensorDateTime = new List<DateTime>();
                // A backward search cannot start at the beginning, so Beginning of File is
                // disabled and Current Position chosen. Choosing Forward unchecks this button,
                // raises the handler again and re-enables Beginning of File without changing the
                // selection.
                if (ckbBackwardSearch.Checked)
                {
                    rbBeginOfFile.Enabled = false;
                    rbCurrentPos.Checked = true;
                }
                else
                {
                    rbBeginOfFile.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the checked changed event of backward radio button.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void chkEvtSearchBackward_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SensorDateTime = new List<DateTime>();
                // Same rule as the sensor direction handler, applied to the event panel's Search
                // From buttons.
                if (chkEvtSearchBackward.Checked)
                {
                    rbEventBeginOfFile.Enabled = false;
                    rbEventCurPos.Checked = true;
                }
                else
                {
                    rbEventBeginOfFile.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }


        #endregion Events

        #region Event Handlers

        /// <summary>
        /// Hande the selected Index changed event of sensor search drop down.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void cbSearchCriteria_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new comparison makes the stored timestamps stale, so they are dropped.
            SensorDateTime = new List<DateTime>();
        }

        /// <summary>
        /// Hande the selected Index changed event of sensors list.
        /// </summary>
        /// <param name="sender">The control that triggers this event.</param>
        /// <param name="e">The event arguments.</param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void cbSensors_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new sensor makes the stored timestamps stale, so they are dropped.
            SensorDateTime = new List<DateTime>();
        }


        #endregion Event Handlers

        #region Protected Methods

        /// <summary>
        /// Localize all resources.
        /// </summary>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        public override void Localize()
        {
            try
            {
                // Sets the localized texts over the designer defaults. It runs from Load, so the
                // list items added below are appended once per load.
                this.Text = ControlResource.Reports_Search;
                btnCancel.Text = ControlResource.Close;
                btnSearch.Text = ControlResource.Search;
                btnBasicSearchCancel.Text = ControlResource.Cancel;
                btnFindNext.Text = ControlResource.Search;
                btnBack.Text = ControlResource.Cancel;
                lblAlarmSearchCriteria.Text = ControlResource.Reports_Search_lblAlarmSearchCriteria;
                lblEvents.Text = ControlResource.Reports_Search_lblEvents + " : ";
                lblSearchTitle.Text = ControlResource.Reports_Search_lblSearchTitle;
                lblSensors.Text = ControlResource.Reports_Search_lblSensors + " : ";
                lblSensorSearchCriteria.Text = ControlResource.Reports_Search_lblSensorSearchCriteria;
                rbBeginOfFile.Text = ControlResource.Reports_Search_rbBeginingOfFile;
                rbCurrentPos.Text = ControlResource.Reports_Search_CurrentPosition;
                rbEventBeginOfFile.Text = ControlResource.Reports_Search_rbBeginingOfFile;
                rbEventCurPos.Text = ControlResource.Reports_Search_CurrentPosition;
                gbEventSearchFrom.Text = ControlResource.Reports_Search_gbEventSearchFrom + " : ";
                gbSensorSearchFrom.Text = ControlResource.Reports_Search_gbEventSearchFrom + " : ";
                lnklEvent.Text = ControlResource.Reports_Search_lnklEvent;
                lnklSensor.Text = ControlResource.Reports_Search_lnklSensor;
                cbSensors.Text = MessageResource.Reports_Search_SelectASensor;
                cbEvents.Text = MessageResource.Reports_Search_SelectAEvent;
                // Order matters: index 0 is the greater-than wording, which the sensor panel
                // selects by default.
                cbSearchCriteria.Items.Add(MessageResource.GreaterThan);
                cbSearchCriteria.Items.Add(MessageResource.EqualTo);
                cbSearchCriteria.Items.Add(MessageResource.LessThan);
                cbAlarmList.Text = MessageResource.AnyAlaram;
                // The localized Any Alarm is both the shown text and a list entry; Search accepts
                // it and the fixed English text as no specific alarm.
                cbAlarmList.Items.Add(MessageResource.AnyAlaram);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Display error message.
        /// </summary>
        /// <param name="errorNum"></param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private void DisplayErrorMessage(Int32 errorNum)
        {
            // Maps each result code to a message box under the reports title. A code with no
            // branch here, such as a hit, shows nothing.
            if (errorNum == (Int32)SearchReturnType.SearchObjectNotFound)
            {
                MessageBox.Show(MessageResource.FailedToFindSearchObject,
                    UIManager.ReportsName + " " + MessageResource.TRUviewSearch, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (errorNum == (Int32)SearchReturnType.Filtered)
            {
                // A filtered result uses the wording of whichever panel is active.
                if (!SearchSensor)
                    MessageBox.Show(MessageResource.EventFiltered,
                    UIManager.ReportsName + " " + MessageResource.TRUviewSearch, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (SearchSensor)
                    MessageBox.Show(MessageResource.SensorFiltered,
                    UIManager.ReportsName + " " + MessageResource.TRUviewSearch, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (errorNum == (Int32)SearchReturnType.SensorInvalid)
            {
                MessageBox.Show(MessageResource.EnterValidSensor,
                    UIManager.ReportsName + " " + MessageResource.TRUviewSearch, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else if (errorNum == (Int32)SearchReturnType.AlarmNameInvalid)
            {
                MessageBox.Show(MessageResource.EnterValidAlarmName,
                    UIManager.ReportsName + " " + MessageResource.TRUviewSearch, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else if (errorNum == (Int32)SearchReturnType.EventInvalid)
            {
                MessageBox.Show(MessageResource.EnterValidEvent,
                    UIManager.ReportsName + " " + MessageResource.TRUviewSearch, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            else if (errorNum == (Int32)SearchReturnType.SelectAnEvent)
            {
                MessageBox.Show(MessageResource.SelectAnEvent,
                    UIManager.ReportsName + " " + MessageResource.TRUviewSearch, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else if (errorNum == (Int32)SearchReturnType.EnterValidValue)
            {
                MessageBox.Show(MessageResource.EnterValidValueForSearch,
                    UIManager.ReportsName + " " + MessageResource.TRUviewSearch, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else if (errorNum == (Int32)SearchReturnType.SensorSelect)
            {
                MessageBox.Show(MessageResource.MustSelectASensor,
                    UIManager.ReportsName + " " + MessageResource.TRUviewSearch, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            else if (errorNum == (Int32)SearchReturnType.SensorOnly)
            {
                MessageBox.Show(MessageResource.SensorOnlyScreen,
                    UIManager.ReportsName + " " + MessageResource.TRUviewSearch, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (errorNum == (Int32)SearchReturnType.EventsOnly)
            {
                MessageBox.Show(MessageResource.EventsOnlyScreen,
                    UIManager.ReportsName + " " + MessageResource.TRUviewSearch, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (errorNum == (Int32)SearchReturnType.NotFoundWhileSearching)
            {
                // Offers to wrap around. If the user agrees, both panels are set to Beginning of
                // File and Forward, and Find runs again. Setting Forward unchecks Backward, whose
                // handler re-enables Beginning of File. Find then resets the CData index because
                // Beginning of File is checked.
                if (MessageBox.Show(MessageResource.OppositeEndSearch, UIManager.ReportsName + " "
                    + MessageResource.TRUviewSearch,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    rbBeginOfFile.Checked = true;
                    rbEventBeginOfFile.Checked = true;
                    radioButton3.Checked = true;
                    radioButton1.Checked = true;
                    btnSearch_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Search whatever we want.
        /// </summary>
        /// <param name="found"></param>
        /// <param name="findNextClicked"></param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private int SearchFindNextClicked(Int32 found, bool FindNextClicked)
        {
            // Reads the graph type again so that a change in the main form since the panel opened
            // is used.
            mainForm.GetGraphType(out graphType);
            if (EventsSelected)
            {
                // Missing input returns its result code straight away without searching.
                if (!cbEvents.Text.Contains(MessageResource.Reports_Search_SelectAEvent))
                {
                    string eventName = cbEvents.Text;
                    // The name must match a key of eventDetails exactly, whether picked or typed;
                    // otherwise EventInvalid is returned.
                    if (eventDetails.ContainsKey(eventName))
                    {
                        int eventID = eventDetails[eventName];
                        found = Search(found, eventID.ToString(), FindNextClicked);
                        // A name mapped to ID 0 that finds nothing gets a second try with ID 76.
                        // This happens when that event is enabled, visible and still named
                        // Controller Information General 2, the event the list shows under the
                        // shorter name.
                        if (found == (Int32)SearchReturnType.SearchObjectNotFound)
                        {
                            if (eventID == 0)
                            {
                                strEvents strEvent = EventFilter.GetEvent(76);//ControllerInformationGeneral2
                                if (strEvent.bEnable == true && strEvent.bVisible == true &&
                                    strEvent.EventName == "Controller Information General 2")
                                {
                                    found = Search(found, "76", FindNextClicked);
                                }
                            }
                        }
                    }
                    else
                        return (Int32)SearchReturnType.EventInvalid;

                }
                else
                    return (Int32)SearchReturnType.SelectAnEvent;
            }
            else
            {
                if (!cbSensors.Text.Contains(MessageResource.Reports_Search_SelectASensor))
                {
                    float value;
                    // The value is parsed again here, so an empty box or a lone minus sign gives
                    // EnterValidValue.
                    if (!System.Single.TryParse(tbSensorCriteriaValue.Text, System.Globalization.NumberStyles.Number,
                        Common.Utilities.culture, out value))
                        return (Int32)SearchReturnType.EnterValidValue;
                    // Stored in the field so that SensorSearch can round it and pass it to CData.
                    criteriaValue = value;
                    // The sensor is passed by its shown text; SensorSearch resolves it through
                    // SensorFilter.
                    string sensorName = cbSensors.Text;
                     found = Search(found, sensorName, FindNextClicked);
                }
                else
                    return (Int32)SearchReturnType.SensorSelect;
            }
            return found;
        }

        private bool CheckAlarmName()
        {
            foreach (string alarmName in CData.AlarmList)
            {
                if (alarmName == cbAlarmList.Text)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Search for match.
        /// </summary>
        /// <param name="found"></param>
        /// <param name="name"></param>
        /// <param name="findNextClicked"></param>
        /// <remarks>
        /// <history>
        /// <revision number="1.0">Created on 30 Jan 2008.</revision>
        /// </history>
        /// </remarks>
        private int Search(Int32 found, string name, bool findNextClicked)
        {
            // Runs one search step for the active panel and returns a result code. Both branches
            // end by giving focus to the grid of whichever text view is the selected document.
            bool activeEvent = false;
            bool activeSensor = false;
            bool selectedFieldReached = false;
            FieldElement felement;
            Field virdtlRecord;
            string alarmName = "";

            // Clears the sensor timestamp list and CData's search field list before either branch
            // runs.
            SensorDateTime = new List<DateTime>();
            CData.ClearSearchFieldList();

            if (EventsSelected)
            {
                // Sets the shared isBtnSearchClicked flag while the event search runs.
                Common.Members.isBtnSearchClicked = true;

                #region Event Search

                // Without synchronized scrolling the search must run on an events screen. If the
                // main form reports a sensor screen as active, SensorOnly is returned.
                if (!UIManager.SynchronizedScroll)
                {
                    mainForm.GetActiveScreen(out activeEvent, out activeSensor);
                    if (activeSensor)
                        return (Int32)SearchReturnType.SensorOnly; //return some error code.
                }

                // Events hidden by the filter return Filtered without being searched.
                if (EventFilter.GetEventVisibility(Convert.ToInt32(name)))
                {
                    if (string.IsNullOrEmpty(SearchEventName))
                        SearchEventName = name;

                    double hightLightDateTime;
                    // startAtBegin follows Beginning of File. It is changed below when the search
                    // starts from a range edge or moves past a skipped record.
                    bool startAtBegin = rbEventBeginOfFile.Checked;

                    if (rbEventCurPos.Checked)
                    {
                        var curHiglightedField = mainForm.GetHighlightedField() as Field;
                        if (curHiglightedField != null)
                        {
                            // When a different item from the searched event is highlighted,
                            // selectedFieldReached is set before CData.GetSearchItem is called.
                            if (curHiglightedField.ID != name)
                                selectedFieldReached = true;
                        }
                        // With nothing highlighted, a backward search starts at the end of the
                        // date range and a forward one at its start. The range comes from
                        // StartDate and EndDate under AllDate, otherwise from the filter's
                        // From and To dates.
                        if (!mainForm.IsHighLightOn(graphType.ToString(), out hightLightDateTime, chkEvtSearchBackward.Checked))
                        {
                            if (chkEvtSearchBackward.Checked)
                            {
                                if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                                {
                                    hightLightDateTime = CData.EndDate.ToOADate();
                                }
                                else
                                    hightLightDateTime = CData.DateFilter.ToDate.ToOADate();
                                startAtBegin = false;
                            }
                            else
                            {
                                if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                                {
                                    hightLightDateTime = CData.StartDate.ToOADate();
                                }
                                else
                                    hightLightDateTime = CData.DateFilter.FromDate.ToOADate();
                                startAtBegin = true;
                            }
                        }
                        else if (findNextClicked)
                        {
                            if (curHiglightedField != null)
                            {
                                curHiglightedField = mainForm.GetHighlightedField() as Field;
                                if (curHiglightedField.ID == name)
                                {
                                    hightLightDateTime = DateTime.FromOADate(hightLightDateTime).AddMilliseconds(1).ToOADate();
                                }
                                else
                                    selectedFieldReached = true;
                            }
                            else
                                hightLightDateTime = DateTime.FromOADate(hightLightDateTime).AddMilliseconds(1).ToOADate();
                        }
                    }
                    else
                    {
                        // Beginning of File starts at the file's first date under AllDate,
                        // otherwise at the filter's From date.
                        if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                        {
                            hightLightDateTime = CData.StartDate.ToOADate();
                        }
                        else
                            hightLightDateTime = CData.DateFilter.FromDate.ToOADate();
                    }

                    // null means any alarm. It is replaced only for an alarm event with a specific
                    // alarm name that is known.
                    alarmName = null;
                    //Check for Alarm.
                    if (name == "4" && CData.DCXFileFormat == DCXFormatType.Standard
                        ||
                        ((name == "8" || name == "72") && CData.DCXFileFormat == DCXFormatType.Sdhr)
                        ||
                        (name == "6" && CData.DCXFileFormat == DCXFormatType.MRS))
                    {
                        // A name that is not found in CData.AlarmList ends the search with
                        // AlarmNameInvalid.
                        if (cbAlarmList.Text != "Any Alarm" && cbAlarmList.Text != MessageResource.AnyAlaram)
                        {
                            if (CheckAlarmName())
                            {
                                // The selected item is used when there is one, otherwise the typed
                                // text.
                                if (cbAlarmList.SelectedItem != null)
                                    alarmName = cbAlarmList.SelectedItem.ToString();
                                else
                                    alarmName = cbAlarmList.Text;
                            }
                            else
                                return (Int32)SearchReturnType.AlarmNameInvalid;
                        }
                    }
                    // tempCurDate is the point from which CData.GetSearchItem resumes. Each
                    // skipped record moves it to that record and clears startAtBegin, so the next
                    // call carries on past it.
                    DateTime tempCurDate = DateTime.FromOADate(hightLightDateTime);
                    // Each call yields the next candidate record and its field element in the
                    // chosen direction, until there are none left.
                    while (CData.GetSearchItem(name, alarmName, startAtBegin, tempCurDate, selectedFieldReached, chkEvtSearchBackward.Checked, out virdtlRecord, out felement))
                    {
                        DateTime fieldDateTime = DateTime.Parse(virdtlRecord.VirtualDateTime);
                        // Records on the wrong side of the start are skipped: later ones when
                        // going backward, earlier ones when going forward. For example, a forward
                        // search from 10:00 that gets a record at 09:59 moves tempCurDate to 09:59
                        // and loops again.
                        if (chkEvtSearchBackward.Checked)
                        {
                            if (hightLightDateTime < fieldDateTime.ToOADate())
                            {
                                tempCurDate = fieldDateTime;
                                startAtBegin = false;
                                continue;
                            }
                        }
                        else
                        {
                            if (hightLightDateTime > fieldDateTime.ToOADate())
                            {
                                tempCurDate = fieldDateTime;
                                startAtBegin = false;
                                continue;
                            }
                        }
                        // Under a date filter, records before the From date are skipped, and the
                        // first record after the To date ends the loop without a match.
                        if (CData.DateFilter.DateFilterType != DateFilterType.AllDate)
                        {
                            if (fieldDateTime < CData.DateFilter.FromDate)
                            {
                                tempCurDate = fieldDateTime;
                                startAtBegin = false;
                                continue;
                            }
                            else if (fieldDateTime > CData.DateFilter.ToDate)
                            {
                                break;
                            }
                        }
                        // With the alarm list enabled, the matched field's own value becomes the
                        // alarm name passed to the highlight, so Any Alarm still highlights the
                        // actual alarm found.
                        if (cbAlarmList.Enabled && felement.Value != null)
                            alarmName = felement.Value.ToString();
                        // SearchText and SearchType are static members of the text view set for
                        // the highlight call. Without synchronized scrolling SearchText is emptied
                        // right after it.
                        Reports_TextView.SearchText = virdtlRecord.ID;
                        Reports_TextView.SearchType = "Event";
                        // Negative infinity is passed where a sensor search passes the sensor
                        // value.
                        mainForm.HighLightAtPosition(graphType.ToString(), fieldDateTime, Double.NegativeInfinity,
                        virdtlRecord.ID, alarmName, EventsSelected);                        
                        if (!UIManager.SynchronizedScroll)
                            Reports_TextView.SearchText = string.Empty;
                        found = (Int32)SearchReturnType.FieldFound;
                        break;
                    }

                    // When nothing matched, the result depends on where the search stopped. At the
                    // first date, one millisecond after it, or in a backward search, it is
                    // SearchObjectNotFound. Otherwise it is NotFoundWhileSearching, which makes
                    // DisplayErrorMessage offer a restart from the beginning.
                    if (found == (Int32)SearchReturnType.SearchObjectNotFound)
                    {
                        if (CData.IsFirstDate(tempCurDate) || CData.IsFirstDate(tempCurDate.AddMilliseconds(-1)) ||
                            chkEvtSearchBackward.Checked)
                            return (Int32)SearchReturnType.SearchObjectNotFound;
                        else
                            return (Int32)SearchReturnType.NotFoundWhileSearching;
                    }
                }
                else
                    return (Int32)SearchReturnType.Filtered;

                Common.Members.isBtnSearchClicked = false;
                #endregion Event Search ends
            }
            else
            {
                // The sensor branch sets the shared flag only around SensorSearch.
                Common.Members.isBtnSearchClicked = true;
                found = SensorSearch(found, name, findNextClicked);
                Common.Members.isBtnSearchClicked = false;
            }

            // Each of the three text view tool windows is checked by key. The one that is the
            // selected document gets focus on its data grid.
            if (mainForm.DockManager.ToolWindows["TextView_SensorsAndEvents"] != null)
            {
                if (mainForm.DockManager.SelectedDocument == mainForm.DockManager.ToolWindows["TextView_SensorsAndEvents"])
                {
                    var view = (mainForm.DockManager.ToolWindows["TextView_SensorsAndEvents"]).Controls[0]
                        as Reports_TextView;
                    view.SetFocusToReportDataGrid();
                }
            }
            if (mainForm.DockManager.ToolWindows["TextView_Sensors"] != null)
            {
                if (mainForm.DockManager.SelectedDocument == mainForm.DockManager.ToolWindows["TextView_Sensors"])
                {
                    var view = (mainForm.DockManager.ToolWindows["TextView_Sensors"]).Controls[0]
                        as Reports_TextView;
                    view.SetFocusToReportDataGrid();
                }
            }
            if (mainForm.DockManager.ToolWindows["TextView_Events"] != null)
            {
                if (mainForm.DockManager.SelectedDocument == mainForm.DockManager.ToolWindows["TextView_Events"])
                {
                    var view = (mainForm.DockManager.ToolWindows["TextView_Events"]).Controls[0]
                        as Reports_TextView;
                    view.SetFocusToReportDataGrid();
                }
            }
            return found;
        }

        /// <summary>
        /// Finds the next or previous time at which the named sensor meets the comparison, starting
        /// from the highlight or a range edge, and highlights it. Returns a result code.
        /// </summary>
        private int SensorSearch(Int32 found, string name, bool findNextClicked)
        {
            bool activeEvent = false;
            bool activeSensor = false;
            double hightLightDateTime;
            strSensors strSensor;
            // name is the sensor's shown text. It is mapped to the internal sensor name, which
            // must then resolve to a sensor or SensorInvalid is returned.
            string sensorField = SensorFilter.GetSensor(name).sensorName;
            if (SensorFilter.GetSensor(sensorField, out strSensor))
            {
                // Without synchronized scrolling, an active events screen blocks a sensor search
                // with EventsOnly.
                if (!UIManager.SynchronizedScroll)
                {
                    mainForm.GetActiveScreen(out activeEvent, out activeSensor);
                    if (activeEvent)
                        return (Int32)SearchReturnType.EventsOnly; //return some error code.
                }

                // Sensors hidden by the filter return Filtered.
                if (SensorFilter.GetSensorVisibility(sensorField))
                {
                    bool prepareSensorDateTimeList = false;
                    // GetHighLightPosition gives the start time and whether the search starts at
                    // the beginning.
                    bool startAtBegin = GetHighLightPosition(out hightLightDateTime);
                    // The same value 254 is passed to GetSensorField and, as text, to
                    // ProcessNextDate and ProcessPreviousDate.
                    int index = 254;
                    DateTime currentHighLightedDateTime = DateTime.FromOADate(hightLightDateTime);

                    // With an empty list, the criterion is rounded to one decimal (12.34 becomes
                    // 12.3), and CData returns the times at which the sensor meets the chosen
                    // comparison.
                    if (SensorDateTime == null || SensorDateTime.Count <= 0)
                    {
                        criteriaValue = Math.Round(criteriaValue, 1); 
                        SensorDateTime = CData.IsSensorValuePresent(sensorField,
                        cbSearchCriteria.SelectedItem.ToString(), criteriaValue);
                    }
                    // The list is rebuilt from the highlight when it holds nothing beyond it.
                    // Going forward that means its last time is at or before the highlight; going
                    // backward, its first time is at or after it.
                    if (!ckbBackwardSearch.Checked)
                    {
                        if ((SensorDateTime.Count <= 0) ||
                            ((SensorDateTime.Count > 0) && (SensorDateTime[SensorDateTime.Count - 1] <= currentHighLightedDateTime)))
                            prepareSensorDateTimeList = true;
                    }
                    else if ((SensorDateTime.Count <= 0) ||
                             ((SensorDateTime.Count > 0) && (SensorDateTime[0] >= currentHighLightedDateTime)))
                        prepareSensorDateTimeList = true;

                    if (prepareSensorDateTimeList)
                    {
                        // CData moves to the next or previous dates from the highlight and is
                        // asked again for matching times.
                        if (!ckbBackwardSearch.Checked)
                            CData.ProcessNextDate("254", sensorField, currentHighLightedDateTime);
                        else
                            CData.ProcessPreviousDate("254", sensorField, currentHighLightedDateTime);
                        SensorDateTime = CData.IsSensorValuePresent(sensorField,
                        cbSearchCriteria.SelectedItem.ToString(), criteriaValue);
                    }

                    // With no matching time at all, the result is SearchObjectNotFound at the
                    // first date or in a backward search. Otherwise it is NotFoundWhileSearching,
                    // so the user is offered a restart.
                    if (SensorDateTime.Count <= 0)
                    {
                        if (CData.IsFirstDate(currentHighLightedDateTime) || ckbBackwardSearch.Checked)
                            return (Int32)SearchReturnType.SearchObjectNotFound;
                        else
                            return (Int32)SearchReturnType.NotFoundWhileSearching;
                    }
                    // rdRecord is the index into SensorDateTime of the time to highlight; it stays
                    // 0 when the search starts at the beginning.
                    Int32 rdRecord = 0;
                    if (!startAtBegin)
                    {
                        // If the highlight time is in the list, the next index (forward) or
                        // previous index (backward) is taken. Otherwise the first time after it
                        // going forward, or the last time before it going backward, is used. With
                        // times 10:00, 10:05 and 10:10 and a highlight at 10:03, that gives index
                        // 1 forward and index 0 backward.
                        rdRecord = SensorDateTime.IndexOf(currentHighLightedDateTime);
                        if (rdRecord == -1)
                        {
                            if (!ckbBackwardSearch.Checked)
                            {
                                for (int i = 0; i < SensorDateTime.Count; i++)
                                {
                                    if (SensorDateTime[i] > currentHighLightedDateTime)
                                    {
                                        currentHighLightedDateTime = SensorDateTime[i];
                                        rdRecord = i;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                for (int i = SensorDateTime.Count - 1; i >= 0; i--)
                                {
                                    if (SensorDateTime[i] < currentHighLightedDateTime)
                                    {
                                        currentHighLightedDateTime = SensorDateTime[i];
                                        rdRecord = i;
                                        break;
                                    }
                                }
                            }
                            // Still -1 means no listed time lies beyond the highlight in the
                            // search direction.
                            if (rdRecord == -1)
                            {
                                if (CData.IsFirstDate(currentHighLightedDateTime) || ckbBackwardSearch.Checked)
                                    return (Int32)SearchReturnType.SearchObjectNotFound;
                                else
                                    return (Int32)SearchReturnType.NotFoundWhileSearching;
                            }
                        }
                        else if (!ckbBackwardSearch.Checked)
                            rdRecord++;
                        else
                            rdRecord--;
                        // Stepping past either end of the list means there is no further match in
                        // that direction.
                        if ((rdRecord >= SensorDateTime.Count) || rdRecord == -1)
                        {
                            if (CData.IsFirstDate(currentHighLightedDateTime) || ckbBackwardSearch.Checked)
                                return (Int32)SearchReturnType.SearchObjectNotFound;
                            else
                                return (Int32)SearchReturnType.NotFoundWhileSearching;
                        }
                    }
                    //Search record for matching date and filter date
                    Field virdtlRecord = null;
                    // Looks up the record at each candidate time, moving to the next index while
                    // CData has no sensor field at that time.
                    while (virdtlRecord == null && rdRecord != -1)
                    {
                        if ((rdRecord >= SensorDateTime.Count) || rdRecord == -1)
                            break;
                        currentHighLightedDateTime = SensorDateTime[rdRecord];
                        virdtlRecord = CData.GetSensorField(currentHighLightedDateTime,
                                                            index.ToString(), sensorField);
                        if (virdtlRecord == null)
                        {
                            rdRecord++;
                        }
                    }
                    if (virdtlRecord != null)
                    {
                        // The value for the highlight comes from CData at index rdRecord.
                        double sensorvalue = CData.GetSensorValue(sensorField,rdRecord);
                        Reports_TextView.SearchText = name;
                        Reports_TextView.SearchType = "Sensor";
                        // The highlight uses the record's own time, parsed from its
                        // VirtualDateTime text.
                        currentHighLightedDateTime = DateTime.Parse(virdtlRecord.VirtualDateTime);
                        found = (Int32)SearchReturnType.FieldFound;
                        // IsSearchClicked is true only around the highlight call; the button
                        // handlers clear it if that call throws.
                        Reports_GraphView.IsSearchClicked = true;

                        mainForm.HighLightAtPosition(graphType.ToString(), currentHighLightedDateTime, sensorvalue,
                           virdtlRecord.ID, name, EventsSelected);
                        Reports_GraphView.IsSearchClicked = false;
                        if (!UIManager.SynchronizedScroll)
                            Reports_TextView.SearchText = string.Empty;
                    }
                }
                else
                    return (Int32)SearchReturnType.Filtered;
            }
            else
                return (Int32)SearchReturnType.SensorInvalid;
            return found;
        }

        /// <summary>
        /// Returns whether the sensor search starts at the beginning, and gives the start time.
        /// Beginning of File uses the file start under AllDate, or the filter's From date. Current
        /// Position uses the main form's highlight; with none, a backward search starts at the
        /// range end and a forward one at its start, matching the event branch of Search.
        /// </summary>
        private bool GetHighLightPosition(out double HighLightPosition)
        {
            bool startFromBegin = rbBeginOfFile.Checked;

            if (rbCurrentPos.Checked)
            {
                if (!mainForm.IsHighLightOn(graphType.ToString(), out HighLightPosition, ckbBackwardSearch.Checked))//Value here is highest highlight
                {
                    if (ckbBackwardSearch.Checked)
                    {
                        if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                        {
                            HighLightPosition = CData.EndDate.ToOADate();
                        }
                        else
                            HighLightPosition = CData.DateFilter.ToDate.ToOADate();
                        startFromBegin = false;
                    }
                    else
                    {
                        if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                        {
                            HighLightPosition = CData.StartDate.ToOADate();
                        }
                        else
                            HighLightPosition = CData.DateFilter.FromDate.ToOADate();
                        startFromBegin = true;
                    }
                }
            }
            else
            {
                if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                {
                    HighLightPosition = CData.StartDate.ToOADate();
                }
                else
                    HighLightPosition = CData.DateFilter.FromDate.ToOADate();
            }

            return startFromBegin;
        }

        /// <summary>
        /// Tests one value against the chosen comparison and criteriaValue. On a miss it asks CData
        /// for the field's next available time and returns it through newHighlighDateTime;
        /// otherwise that stays the input time.
        /// </summary>
        private bool IsCriteriaMatched(double value, string name, string fieldElementName, DateTime highLightDateTime, out DateTime newHighlighDateTime)
        {
            newHighlighDateTime = highLightDateTime;
            DateTime tempDate = new DateTime();
            if (cbSearchCriteria.SelectedItem.ToString() == MessageResource.GreaterThan)
            {
                // For SMV Position and EXV Position with a criterion of 0, greater-than is read as
                // 0 or more, so a value of 0 matches.
                if (name == "SMV Position" || name == "EXV Position")
                {
                    if (criteriaValue == 0.0)
                    {
                        if (Convert.ToSingle(value) < Convert.ToSingle(criteriaValue) && value != 1024.0)
                        {
                            if (CData.GetNextAvailableTime(highLightDateTime, fieldElementName, out tempDate))
                                newHighlighDateTime = tempDate;
                            return false;
                        }
                        return true;
                    }
                }

                // Otherwise greater-than is strict and compares both sides as float, so 5.0
                // against 5.0 is a miss; a value of 1024 always matches.
                if (Convert.ToSingle(value) > Convert.ToSingle(criteriaValue) || value == 1024.0)
                    return true;
                else
                {
                    if (CData.GetNextAvailableTime(highLightDateTime, fieldElementName, out tempDate))
                        newHighlighDateTime = tempDate;
                    return false;
                }
            }
            else if (cbSearchCriteria.SelectedItem.ToString() == MessageResource.LessThan)
            {
                // Less-than is strict, and a value of -1024 always matches.
                if (Convert.ToSingle(value) < Convert.ToSingle(criteriaValue) || value == -1024.0)
                    return true;
                else
                {
                    if (CData.GetNextAvailableTime(highLightDateTime, fieldElementName, out tempDate))
                        newHighlighDateTime = tempDate;
                    return false;
                }
            }
            else if (cbSearchCriteria.SelectedItem.ToString() == MessageResource.EqualTo)
            {
                // Equal-to accepts values within 0.06 of the criterion, inclusive: a criterion of
                // 12.3 accepts values from 12.24 to 12.36.
                double upperLimit = criteriaValue + 0.06;
                double lowerLimit = criteriaValue - 0.06;
                if (value <= upperLimit && value >= lowerLimit)
                    return true;
                else
                {
                    if (CData.GetNextAvailableTime(highLightDateTime, fieldElementName, out tempDate))
                        newHighlighDateTime = tempDate;
                    return false;
                }
            }            
            // Comparison text that matches none of the three wordings counts as a match.
            return true;
        }

        #endregion Private Methods
    }
}
