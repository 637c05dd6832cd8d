/*
 * Builds the graph report form's controls: two tool strips of chart options and cursor read-outs,
 * a copy-graph context menu, a bottom scroll bar, a label and a TeeChart filling the rest, each
 * wired to its handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Steema.TeeChart.Styles;
using Renritia.Common;
using Renritia.Document;
using Renritia.UI.Properties;
using Renritia.Driver;

namespace Renritia.UI
{
    public partial class Reports_GraphView : BaseForm
    {
        public delegate void UpdateUIHandler();

        public delegate void UpdateUIHandlerWithParam(string strParam);

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager rsrcs = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Renritia.UI.Reports_GraphView));
            this.toolStrip1 = new global::System.Windows.Forms.ToolStrip();
            this.tsbTimeScale = new global::System.Windows.Forms.ToolStripButton();
            this.tsbYScale = new global::System.Windows.Forms.ToolStripButton();
            this.tsbAutoScale = new global::System.Windows.Forms.ToolStripButton();
            this.tsbCrosshairOff = new global::System.Windows.Forms.ToolStripButton();
            this.tsbEventsOff = new global::System.Windows.Forms.ToolStripButton();
            this.tsbAcronymsOn = new global::System.Windows.Forms.ToolStripButton();
            this.tsbAcronymListOn = new global::System.Windows.Forms.ToolStripButton();
            this.tsbLegendOff = new global::System.Windows.Forms.ToolStripButton();
            this.tsb3DViewOn = new global::System.Windows.Forms.ToolStripButton();
            this.tbLegendProp = new global::System.Windows.Forms.ToolStripButton();
            this.tsbBreaksOff = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            this.tlblLegendOption = new global::System.Windows.Forms.ToolStripLabel();
            this.tsbLegendPosition = new global::System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new global::System.Windows.Forms.ToolStripSeparator();
            this.tsbShowGridLines = new global::System.Windows.Forms.ToolStripButton();
            this.tsbShowValues = new global::System.Windows.Forms.ToolStripButton();
            this.tsbSyncLegend = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new global::System.Windows.Forms.ToolStripSeparator();
            this.toolStrip2 = new global::System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new global::System.Windows.Forms.ToolStripLabel();
            this.tstbDateCursor = new global::System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.tstbCursor = new global::System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator4 = new global::System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStrip1 = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCopyGraph = new global::System.Windows.Forms.ToolStripMenuItem();
            this.pageSetup = new global::System.Windows.Forms.PageSetupDialog();
            this.hScrollBar = new global::System.Windows.Forms.HScrollBar();
            this.lblDealerVersion = new global::System.Windows.Forms.Label();
            this.tChart1 = new global::Steema.TeeChart.TChart();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.tsbTimeScale,
            this.tsbYScale,
            this.tsbAutoScale,
            this.tsbCrosshairOff,
            this.tsbEventsOff,
            this.tsbAcronymsOn,
            this.tsbAcronymListOn,
            this.tsbLegendOff,
            this.tsb3DViewOn,
            this.tbLegendProp,
            this.tsbBreaksOff,
            this.toolStripSeparator2,
            this.tlblLegendOption,
            this.tsbLegendPosition});
            this.toolStrip1.Location = new global::System.Drawing.Point(0, 4);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new global::System.Drawing.Size(1323, 25);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbTimeScale
            // 
            this.tsbTimeScale.AutoSize = false;
            this.tsbTimeScale.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tsbTimeScale.Image")));
            this.tsbTimeScale.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbTimeScale.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbTimeScale.Name = "tsbTimeScale";
            this.tsbTimeScale.Size = new global::System.Drawing.Size(83, 22);
            this.tsbTimeScale.Text = "Time Scale";
            this.tsbTimeScale.Click += new global::System.EventHandler(this.TsbTimeScale_Click);
            // 
            // tsbYScale
            // 
            this.tsbYScale.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tsbYScale.Image")));
            this.tsbYScale.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbYScale.Name = "tsbYScale";
            this.tsbYScale.Size = new global::System.Drawing.Size(64, 22);
            this.tsbYScale.Text = "Y Scale";
            this.tsbYScale.Click += new global::System.EventHandler(this.tsbYScale_Click);
            // 
            // tsbAutoScale
            // 
            this.tsbAutoScale.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tsbAutoScale.Image")));
            this.tsbAutoScale.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbAutoScale.Name = "tsbAutoScale";
            this.tsbAutoScale.Size = new global::System.Drawing.Size(83, 22);
            this.tsbAutoScale.Text = "Auto Scale";
            this.tsbAutoScale.Click += new global::System.EventHandler(this.tsbAutoScale_Click);
            // 
            // tsbCrosshairOff
            // 
            this.tsbCrosshairOff.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tsbCrosshairOff.Image")));
            this.tsbCrosshairOff.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbCrosshairOff.Name = "tsbCrosshairOff";
            this.tsbCrosshairOff.Size = new global::System.Drawing.Size(96, 22);
            this.tsbCrosshairOff.Text = "Crosshair Off";
            this.tsbCrosshairOff.Click += new global::System.EventHandler(this.tsbCrosshairOff_Click);
            // 
            // tsbEventsOff
            // 
            this.tsbEventsOff.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tsbEventsOff.Image")));
            this.tsbEventsOff.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbEventsOff.Name = "tsbEventsOff";
            this.tsbEventsOff.Size = new global::System.Drawing.Size(81, 22);
            this.tsbEventsOff.Text = "Events Off";
            this.tsbEventsOff.Click += new global::System.EventHandler(this.tsbEventsOff_Click);
            // 
            // tsbAcronymsOn
            // 
            this.tsbAcronymsOn.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tsbAcronymsOn.Image")));
            this.tsbAcronymsOn.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbAcronymsOn.Name = "tsbAcronymsOn";
            this.tsbAcronymsOn.Size = new global::System.Drawing.Size(100, 22);
            this.tsbAcronymsOn.Text = "Acronyms On";
            this.tsbAcronymsOn.Click += new global::System.EventHandler(this.tsbAcronymsOn_Click);
            // 
            // tsbAcronymListOn
            // 
            this.tsbAcronymListOn.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tsbAcronymListOn.Image")));
            this.tsbAcronymListOn.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbAcronymListOn.Name = "tsbAcronymListOn";
            this.tsbAcronymListOn.Size = new global::System.Drawing.Size(113, 22);
            this.tsbAcronymListOn.Text = "AcronymList On";
            this.tsbAcronymListOn.Click += new global::System.EventHandler(this.tsbAcronymListOn_Click);
            // 
            // tsbLegendOff
            // 
            this.tsbLegendOff.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tsbLegendOff.Image")));
            this.tsbLegendOff.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbLegendOff.Name = "tsbLegendOff";
            this.tsbLegendOff.Size = new global::System.Drawing.Size(66, 22);
            this.tsbLegendOff.Text = "Legend";
            this.tsbLegendOff.Click += new global::System.EventHandler(this.tsbLegendOff_Click);
            // 
            // tsb3DViewOn
            // 
            this.tsb3DViewOn.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tsb3DViewOn.Image")));
            this.tsb3DViewOn.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsb3DViewOn.Name = "tsb3DViewOn";
            this.tsb3DViewOn.Size = new global::System.Drawing.Size(69, 22);
            this.tsb3DViewOn.Text = "3D View";
            this.tsb3DViewOn.Visible = false;
            this.tsb3DViewOn.Click += new global::System.EventHandler(this.tsb3DViewOn_Click);
            // 
            // tbLegendProp
            // 
            this.tbLegendProp.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tbLegendProp.Image")));
            this.tbLegendProp.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tbLegendProp.Name = "tbLegendProp";
            this.tbLegendProp.Size = new global::System.Drawing.Size(122, 22);
            this.tbLegendProp.Text = "Legend Properties";
            this.tbLegendProp.Click += new global::System.EventHandler(this.tbLegendProp_Click);
            // 
            // tsbBreaksOff
            // 
            this.tsbBreaksOff.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tsbBreaksOff.Image")));
            this.tsbBreaksOff.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbBreaksOff.Name = "tsbBreaksOff";
            this.tsbBreaksOff.Size = new global::System.Drawing.Size(81, 22);
            this.tsbBreaksOff.Text = "Breaks Off";
            this.tsbBreaksOff.Click += new global::System.EventHandler(this.tsbBreaksOff_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new global::System.Drawing.Size(6, 25);
            // 
            // tlblLegendOption
            // 
            this.tlblLegendOption.Name = "tlblLegendOption";
            this.tlblLegendOption.Size = new global::System.Drawing.Size(92, 22);
            this.tlblLegendOption.Text = "Legend Position";
            // 
            // tsbLegendPosition
            // 
            this.tsbLegendPosition.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsbLegendPosition.FlatStyle = global::System.Windows.Forms.FlatStyle.Standard;
            this.tsbLegendPosition.Items.AddRange(new object[] {
            "Right",
            "Left",
            "Top",
            "Bottom"});
            this.tsbLegendPosition.Name = "tsbLegendPosition";
            this.tsbLegendPosition.Size = new global::System.Drawing.Size(75, 25);
            this.tsbLegendPosition.ToolTipText = "Legend Position";
            this.tsbLegendPosition.SelectedIndexChanged += new global::System.EventHandler(this.tsbLegendPosition_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new global::System.Drawing.Size(6, 25);
            // 
            // tsbShowGridLines
            // 
            this.tsbShowGridLines.CheckOnClick = true;
            this.tsbShowGridLines.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbShowGridLines.Image = ((global::System.Drawing.Image)(rsrcs.GetObject("tsbShowGridLines.Image")));
            this.tsbShowGridLines.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbShowGridLines.Name = "tsbShowGridLines";
            this.tsbShowGridLines.Size = new global::System.Drawing.Size(23, 22);
            this.tsbShowGridLines.Text = tsbShowGridLines.Checked ? Common.Resources.ControlResource.GraphView_HideGridLines : Common.Resources.ControlResource.GraphView_ShowGridLines;
            this.tsbShowGridLines.Click += new global::System.EventHandler(this.tsbShowGridLines_Click);
            // 
            // tsbShowValues
            // 
            this.tsbShowValues.CheckOnClick = true;
            this.tsbShowValues.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbShowValues.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbShowValues.Name = "tsbShowValues";
            this.tsbShowValues.Size = new global::System.Drawing.Size(23, 22);
            this.tsbShowValues.Text = tsbShowValues.Checked ? Common.Resources.ControlResource.GraphView_HideChartValues : Common.Resources.ControlResource.GraphView_ShowChartValues;
            this.tsbShowValues.Click += new global::System.EventHandler(this.tsbShowValues_Click);
            // 
            // tsbSyncLegend
            // 
            this.tsbSyncLegend.Checked = true;
            this.tsbSyncLegend.CheckOnClick = true;
            this.tsbSyncLegend.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.tsbSyncLegend.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSyncLegend.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.tsbSyncLegend.Name = "tsbSyncLegend";
            this.tsbSyncLegend.Size = new global::System.Drawing.Size(23, 22);
            this.tsbSyncLegend.Text = null;
            this.tsbSyncLegend.Click += new global::System.EventHandler(this.tsbSyncLegend_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new global::System.Drawing.Size(6, 25);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tstbDateCursor,
            this.toolStripSeparator1,
            this.tstbCursor,
            this.toolStripSeparator3,
            this.tsbShowGridLines,
            this.toolStripSeparator4,
            this.tsbShowValues,
            this.toolStripSeparator5,
            this.tsbSyncLegend});
            this.toolStrip2.Location = new global::System.Drawing.Point(0, 29);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new global::System.Drawing.Size(1323, 25);
            this.toolStrip2.TabIndex = 11;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new global::System.Drawing.Size(45, 22);
            this.toolStripLabel1.Text = "Cursor:";
            // 
            // tstbDateCursor
            // 
            this.tstbDateCursor.BackColor = global::System.Drawing.SystemColors.ButtonHighlight;
            this.tstbDateCursor.Name = "tstbDateCursor";
            this.tstbDateCursor.ReadOnly = true;
            this.tstbDateCursor.Size = new global::System.Drawing.Size(100, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new global::System.Drawing.Size(6, 25);
            // 
            // tstbCursor
            // 
            this.tstbCursor.BackColor = global::System.Drawing.SystemColors.ButtonHighlight;
            this.tstbCursor.Name = "tstbCursor";
            this.tstbCursor.ReadOnly = true;
            this.tstbCursor.Size = new global::System.Drawing.Size(50, 25);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new global::System.Drawing.Size(6, 25);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopyGraph});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new global::System.Drawing.Size(138, 26);
            // 
            // toolStripMenuItemCopyGraph
            // 
            this.toolStripMenuItemCopyGraph.Name = "toolStripMenuItemCopyGraph";
            this.toolStripMenuItemCopyGraph.Size = new global::System.Drawing.Size(137, 22);
            this.toolStripMenuItemCopyGraph.Text = "Copy Graph";
            this.toolStripMenuItemCopyGraph.Click += new global::System.EventHandler(this.toolStripMenuItemCopyGraph_Click);
            // 
            // hScrollBar
            // 
            this.hScrollBar.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar.LargeChange = 1;
            this.hScrollBar.Location = new global::System.Drawing.Point(0, 500);
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Size = new global::System.Drawing.Size(1323, 16);
            this.hScrollBar.TabIndex = 13;
            this.hScrollBar.Scroll += new global::System.Windows.Forms.ScrollEventHandler(this.OnHorizontalScrollBarScroll);
            // 
            // lblDealerVersion
            // 
            this.lblDealerVersion.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.lblDealerVersion.AutoSize = true;
            this.lblDealerVersion.BackColor = global::System.Drawing.Color.Transparent;
            this.lblDealerVersion.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 13F, ((global::System.Drawing.FontStyle)((global::System.Drawing.FontStyle.Bold | global::System.Drawing.FontStyle.Italic))), global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDealerVersion.ForeColor = global::System.Drawing.Color.Red;
            this.lblDealerVersion.Location = new global::System.Drawing.Point(2444, 3);
            this.lblDealerVersion.Name = "lblDealerVersion";
            this.lblDealerVersion.Size = new global::System.Drawing.Size(143, 22);
            this.lblDealerVersion.TabIndex = 14;
            this.lblDealerVersion.Text = "Dealer Version";
            // 
            // tChart1
            // 
            this.tChart1.Aspect.View3D = false;
            this.tChart1.Axes.Bottom.Labels.Font.Name = "Arial Narrow";
            this.tChart1.Axes.Bottom.Labels.RoundFirstLabel = false;
            this.tChart1.Axes.Bottom.Labels.Style = global::Steema.TeeChart.AxisLabelStyle.Value;
            this.tChart1.Axes.Bottom.Labels.ValueFormat = "mm-dd-yy hh:mm";
            this.tChart1.Axes.Depth.LabelsAsSeriesTitles = true;
            this.tChart1.Axes.DepthTop.LabelsAsSeriesTitles = true;
            this.tChart1.BackColor = global::System.Drawing.Color.Transparent;
            this.tChart1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tChart1.Legend.CheckBoxes = true;
            this.tChart1.Location = new global::System.Drawing.Point(0, 54);
            this.tChart1.Name = "tChart1";
            this.tChart1.Panel.Brush.Color = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChart1.Panel.Brush.Gradient.MiddleColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChart1.Panel.MarginBottom = 8D;
            this.tChart1.Size = new global::System.Drawing.Size(1323, 446);
            this.tChart1.TabIndex = 12;
            this.tChart1.Walls.Back.Brush.Color = global::System.Drawing.Color.White;
            this.tChart1.Walls.Back.Shadow.Brush.Color = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tChart1.Walls.Bottom.Shadow.Brush.Color = global::System.Drawing.Color.White;
            this.tChart1.Walls.Bottom.Shadow.Brush.ForegroundColor = global::System.Drawing.Color.White;
            this.tChart1.ClickLegend += new global::System.Windows.Forms.MouseEventHandler(this.tChart1_ClickLegend);
            this.tChart1.Zoomed += new global::System.EventHandler(this.tChart1_Zoomed);
            this.tChart1.UndoneZoom += new global::System.EventHandler(this.tChart1_UndoneZoom);
            this.tChart1.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.tChart1_AfterDraw);
            this.tChart1.GetAxisLabel += new Steema.TeeChart.GetAxisLabelEventHandler(this.tChart1_GetAxisLabel);
            this.tChart1.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(this.tChart1_MouseDoubleClick);
            this.tChart1.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.tChart1_MouseDown);
            this.tChart1.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.tChart1_MouseMove);
            this.tChart1.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.tChart1_MouseUp);
            this.tChart1.Resize += new global::System.EventHandler(this.tChart1_Resize);
            // 
            // Reports_GraphView
            // 
            this.BackColor = global::System.Drawing.Color.White;
            this.ClientSize = new global::System.Drawing.Size(1323, 516);
            this.Controls.Add(this.tChart1);
            this.Controls.Add(this.lblDealerVersion);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.hScrollBar);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Reports_GraphView";
            this.Load += new global::System.EventHandler(this.GraphReportView_Load);
            this.Click += new global::System.EventHandler(this.Reports_GraphView_Click);
            this.DoubleClick += new global::System.EventHandler(this.Reports_GraphView_Click);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
