/*
 * Shows a dialog that lists parameter information in a grouped, multi-column list view, with
 * content set by which of four constructors was used. Each constructor stores only the data for
 * its LaunchMode and sets the caption and header labels. The Load event then calls LoadData, which
 * reads the mode and fills and reshapes the list from the matching fields. Most values arrive as
 * pipe-separated strings and are split into columns. Pressing OK clears and releases the
 * parameter, sensor, new-parameter and child dictionaries before closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Renritia.Common.Resources;

namespace Renritia.UI.Dialog
{
    public partial class DotSetConversionInfo : BaseForm
    {
        #region Public Enum Section
        
        /// <summary>
        /// Selects which stored collection LoadData reads and how the columns are laid out; it
        /// should match the constructor used, because each constructor fills only its own fields.
        /// </summary>
        public enum LaunchMode
        {
            ConversionMode,
            NewParametersMode,
            SameValueChildIntellisetMode,
            OutOfRangeValueMode
        }

        #endregion

        #region Private Field Section

        /// <summary>
        /// Used as the source model name in conversion mode and as the standard intelliset name in
        /// child mode.
        /// </summary>
        private string _sourceModel;
        private string _targetModel;
        /// <summary>
        /// Conversion-mode parameters keyed by name; each value is expected as
        /// "advance|range|default".
        /// </summary>
        private SortedDictionary<string, string> _parameters;
        /// <summary>
        /// Conversion-mode sensors keyed by name; each value is expected as "advance|default", with
        /// no range part.
        /// </summary>
        private SortedDictionary<string, string> _sensors;
        private SortedDictionary<string, string> _newParameters;
        /// <summary>
        /// Outer key is a group heading; the inner dictionary maps parameter names to
        /// pipe-separated values.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _childIntellisetSameValues;
        private Dictionary<string, Dictionary<string, string>> _outOfRangeElements;
        private LaunchMode _launchMode;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Conversion dialog. InitializeComponent must run first because LoadIcon and Localize
        /// write to controls it creates; Localize runs last so the header can use both model names.
        /// </summary>
        public DotSetConversionInfo(string sourceModel, string targetModel, SortedDictionary<string, string> parameters, SortedDictionary<string, string> sensors, LaunchMode launchMode)
        {
            InitializeComponent();
            LoadIcon();
            _sourceModel = sourceModel;
            _targetModel = targetModel;
            _parameters = parameters;
            _sensors = sensors;
            _launchMode = launchMode;
            Localize();
        }

        /// <summary>
        /// New-parameters dialog. When the dictionary is null or empty the labels keep their
        /// designer text, and LoadData adds nothing.
        /// </summary>
        public DotSetConversionInfo(string targetModel, SortedDictionary<string, string> parameters, LaunchMode launchMode)
        {
            InitializeComponent();
            LoadIcon();
            _targetModel = targetModel;
            _newParameters = parameters;
            _launchMode = launchMode;
            if (_newParameters != null && _newParameters.Count > 0)
            {
                LocalizeNewParameters();
            }
        }

        /// <summary>
        /// Child-intelliset dialog; the intelliset name is stored in the source model field so the
        /// header can show it.
        /// </summary>
        public DotSetConversionInfo(string standardIntellisetName, Dictionary<string, Dictionary<string, string>> childIntellisetSameValues, LaunchMode launchMode)
        {
            InitializeComponent();
            LoadIcon();
            _sourceModel = standardIntellisetName;
            _childIntellisetSameValues = childIntellisetSameValues;
            _launchMode = launchMode;
            LocalizeChildParameters();
        }

        /// <summary>
        /// Out-of-range dialog; labels are set inline here rather than through a separate localize
        /// method, and the footer is blanked.
        /// </summary>
        public DotSetConversionInfo(Dictionary<string, Dictionary<string, string>> outOfRangeElements, LaunchMode launchMode)
        {
            InitializeComponent();
            LoadIcon();
            _outOfRangeElements = outOfRangeElements;
            _launchMode = launchMode;

            this.Text = UIManager.TrimAppName(UIManager.AppName);
            lblHeader.Text = ControlResource.DotSetConversionInfo_lblHeader_OutOfRangeValues;
            lblFooter.Text = string.Empty;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Delegates to the main form's icon loader so this dialog uses the same window icon.
        /// </summary>
        private void LoadIcon()
        {
            Renritia.UI.MainForm.LoadIcon(this);
        }

        /// <summary>
        /// This function use to Localize all controls which are present in this Form.
        /// </summary>
        public override void Localize()
        {
            this.Text = UIManager.TrimAppName(UIManager.AppName);
            // Passes a newline, the source model and the target model to the resource format
            // string as arguments 0, 1 and 2.
            lblHeader.Text = string.Format(MessageResource.SetFileUpdateHeader, Environment.NewLine, _sourceModel, _targetModel);
            lblFooter.Text = MessageResource.SetFileUpdateFooter;
            columnHeader1.Text = ControlResource.DotSetConversionInfo_ParameterName;
            columnHeader3.Text = ControlResource.DotSetConversionInfo_AdvanceValue;
            columnHeader4.Text = ControlResource.DotSetConversionInfo_APXMinMax;
            columnHeader5.Text = ControlResource.DotSetConversionInfo_APXDefault;
        }

        private void LocalizeNewParameters()
        {
            this.Text = UIManager.TrimAppName(UIManager.AppName);
            // Puts the resource text first, then the target model name, because the format
            // arguments are swapped.
            lblHeader.Text = string.Format("{1} {0}", _targetModel, ControlResource.DotSetConversionInfo_lblHeader_NewlyAddedforModel);
            lblFooter.Text = string.Empty;
        }

        private void LocalizeChildParameters()
        {
            this.Text = UIManager.TrimAppName(UIManager.AppName);
            // The "\n" puts the parenthesised intelliset name and the trailing resource text on a
            // second header line.
            lblHeader.Text = string.Format("{1} \n({0}) {2}", _sourceModel, ControlResource.DotSetConversionInfo_lblHeader_ParametershavingSameValues, ControlResource.DotSetConversionInfo_lblHeader_WillNotBeSavedInChildIntellisets);
            lblFooter.Text = string.Empty;
        }

        /// <summary>
        /// This function is used to load the report information.
        /// </summary>
        private void LoadData()
        {
            // Any exception, such as a value with too few '|' segments, is swallowed, so loading
            // stops silently and items added before it stay visible.
            try
            {
                switch (_launchMode)
                {
                    case LaunchMode.ConversionMode:
                        
                        // Both collections are checked separately, so the dialog can show
                        // parameters only, sensors only, both, or an empty list.
                        if (_parameters != null && _parameters.Count > 0)
                        {
                            //Add group name.
                            listViewInfo.Groups.Add(new ListViewGroup(ControlResource.DotSetConversionInfo_ConfigurationFunctional, HorizontalAlignment.Left));

                            //Load list items.
                            foreach (KeyValuePair<string, string> entry in _parameters)
                            {
                                // For example, "5|0-10|3" splits into "5", "0-10" and "3", which
                                // fill the advance, range and default columns.
                                string[] extendedPropertyValue = entry.Value.ToString().Split('|'); //0 - Advance value | 1 - APX min-max range | 2 - APX default value.
                                var item = new ListViewItem(entry.Key.ToString());
                                // Must be false, or the list view ignores per-subitem fonts and
                                // the bold default column would not show.
                                item.UseItemStyleForSubItems = false;
                                item.SubItems.Add(extendedPropertyValue[0]);
                                item.SubItems.Add(extendedPropertyValue[1]);
                                var subItem = item.SubItems.Add(extendedPropertyValue[2]);
                                // Builds a new font from the subitem's current font with Bold
                                // added, so only the default value stands out.
                                subItem.Font = new Font(subItem.Font, subItem.Font.Style | FontStyle.Bold);
                                // Index 0 is correct because this group is the first one added to
                                // an empty group collection.
                                item.Group = listViewInfo.Groups[0];
                                listViewInfo.Items.Add(item);
                            }
                        }

                        if (_sensors != null && _sensors.Count > 0)
                        {
                            //Add group name.
                            int groupIndex = listViewInfo.Groups.Add(new ListViewGroup(ControlResource.DotSetConversionInfo_DataRecorderSensors, HorizontalAlignment.Left));

                            //Load list items.
                            foreach (KeyValuePair<string, string> entry in _sensors)
                            {
                                string[] extendedPropertyValue = entry.Value.ToString().Split('|'); //0 - Advance value | 1 - APX default value.
                                var item = new ListViewItem(entry.Key.ToString());
                                item.UseItemStyleForSubItems = false;
                                item.SubItems.Add(extendedPropertyValue[0]);
                                // Sensors have no range part, so the range column is left blank
                                // and the second segment goes to the default column.
                                item.SubItems.Add("");
                                var subItem = item.SubItems.Add(extendedPropertyValue[1]);
                                subItem.Font = new Font(subItem.Font, subItem.Font.Style | FontStyle.Bold);
                                item.Group = listViewInfo.Groups[groupIndex];
                                listViewInfo.Items.Add(item);
                            }
                        }

                        break;

                    case LaunchMode.NewParametersMode:
                        
                        if (_newParameters != null && _newParameters.Count > 0)
                        {
                            // Two columns remain, so they are widened to 200 + 266 = 466 to fill
                            // the space freed by the removed ones.
                            listViewInfo.Columns[0].Width = 200;
                            listViewInfo.Columns[1].Width = 266;
                            listViewInfo.Columns[1].Text = ControlResource.DotSetConversionInfo_DefaultValue;
                            // Removed by reference rather than by index, so the order of the two
                            // removals does not shift the wrong column.
                            listViewInfo.Columns.Remove(columnHeader4);
                            listViewInfo.Columns.Remove(columnHeader5);

                            //Load list items.
                            foreach (KeyValuePair<string, string> entry in _newParameters)
                            {
                                var item = new ListViewItem(entry.Key.ToString());
                                item.UseItemStyleForSubItems = false;
                                item.SubItems.Add(entry.Value.ToString());
                                listViewInfo.Items.Add(item);
                            }
                        }
                        break;

                    case LaunchMode.SameValueChildIntellisetMode:
                        
                        if (_childIntellisetSameValues != null && _childIntellisetSameValues.Count > 0)
                        {
                            listViewInfo.Columns[0].Width = 200;
                            listViewInfo.Columns[1].Width = 266;
                            listViewInfo.Columns[1].Text = ControlResource.DotSetConversionInfo_Value;
                            listViewInfo.Columns.Remove(columnHeader4);
                            listViewInfo.Columns.Remove(columnHeader5);

                            //Load intelliset items.
                            foreach (KeyValuePair<string, Dictionary<string, string>> entry1 in _childIntellisetSameValues)
                            {
                                //Add group name.
                                int groupIndex = listViewInfo.Groups.Add(new ListViewGroup(entry1.Key, HorizontalAlignment.Left));

                                //Load list items.
                                foreach (KeyValuePair<string, string> entry2 in entry1.Value)
                                {
                                    // Only the first segment is used; it is trimmed, and any
                                    // further segments are ignored.
                                    string[] extendedPropertyValue = entry2.Value.ToString().Split('|'); //0 - Advance value |.
                                    var item = new ListViewItem(entry2.Key.ToString());
                                    item.UseItemStyleForSubItems = false;
                                    var subItem = item.SubItems.Add(extendedPropertyValue[0].Trim());
                                    subItem.Font = new Font(subItem.Font, subItem.Font.Style | FontStyle.Bold);
                                    item.Group = listViewInfo.Groups[groupIndex];
                                    listViewInfo.Items.Add(item);
                                }
                            }
                        }
                        break;

                    case LaunchMode.OutOfRangeValueMode:

                        if (_outOfRangeElements != null && _outOfRangeElements.Count > 0)
                        {
                            // All four columns stay; only the captions of the last three change,
                            // and the first keeps its designer text.
                            listViewInfo.Columns[1].Text = ControlResource.DotSetConversionInfo_Value;
                            listViewInfo.Columns[2].Text = ControlResource.DotSetConversionInfo_RangeMinMax;
                            listViewInfo.Columns[3].Text = ControlResource.DotSetConversionInfo_DefaultValue;
                            listViewInfo.Columns[3].Width = 100;

                            //Load intelliset items.
                            foreach (KeyValuePair<string, Dictionary<string, string>> entry1 in _outOfRangeElements)
                            {
                                //Add group name.
                                int groupIndex = listViewInfo.Groups.Add(new ListViewGroup(entry1.Key, HorizontalAlignment.Left));

                                //Load list items.
                                foreach (KeyValuePair<string, string> entry2 in entry1.Value)
                                {
                                    // For example, "12|0-10|5" fills the value, range and default
                                    // columns in that order, with the default shown in bold.
                                    string[] extendedPropertyValue = entry2.Value.ToString().Split('|'); //0 - Value| 1 - Range | 2 - Default
                                    var item = new ListViewItem(entry2.Key.ToString());
                                    item.UseItemStyleForSubItems = false;
                                    item.SubItems.Add(extendedPropertyValue[0]);
                                    item.SubItems.Add(extendedPropertyValue[1]);
                                    var subItem = item.SubItems.Add(extendedPropertyValue[2]);
                                    subItem.Font = new Font(subItem.Font, subItem.Font.Style | FontStyle.Bold);
                                    item.Group = listViewInfo.Groups[groupIndex];
                                    listViewInfo.Items.Add(item);
                                }
                            }
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Filling the list here rather than in a constructor means it runs after the fields are
        /// set and the form is about to be shown.
        /// </summary>
        private void DotSetConversionInfo_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Clear acts on the dictionary instance the caller passed in, so the caller's
            // collection is emptied as well as the field being set to null.
            if (_parameters != null)
            {
                _parameters.Clear();
                _parameters = null;
            }

            if (_sensors != null)
            {
                _sensors.Clear();
                _sensors = null;
            }

            if (_newParameters != null)
            {
                _newParameters.Clear();
                _newParameters = null;
            }

            // The out-of-range dictionary is not cleared here, so it stays as passed in.
            if (_childIntellisetSameValues != null)
            {
                _childIntellisetSameValues.Clear();
                _childIntellisetSameValues = null;
            }
            // Closes without setting a DialogResult; the caller receives whatever the form's
            // default result is.
            Close();
        }

        #endregion

    }
}
