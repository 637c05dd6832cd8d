using System.Diagnostics;
using ActiproSoftware.UIStudio.Dock;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataLink;
namespace Renritia.UI
{
    public partial class MainForm
    {
        #region Event Handlers
        void menuItemRaised_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.DockGuideStyle = DockGuideStyle.Extended;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemRubberBandHatched_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.DockHintStyle = DockHintStyle.OutlineDotted;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemRubberBandSolid_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.DockHintStyle = DockHintStyle.OutlineSolid;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemTranslucent_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.DockHintStyle = DockHintStyle.Translucent;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItem3Pixels_Click(object sender, EventArgs e)
        {
            try
            {
                if (dockManager.DockRenderer is DockRenderer)
                    (dockManager.DockRenderer as DockRenderer).SplitterExtent = 3;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItem4Pixels_Click(object sender, EventArgs e)
        {
            try
            {
                if (dockManager.DockRenderer is DockRenderer)
                    (dockManager.DockRenderer as DockRenderer).SplitterExtent = 4;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItem5Pixels_Click(object sender, EventArgs e)
        {
            try
            {
                if (dockManager.DockRenderer is DockRenderer)
                    (dockManager.DockRenderer as DockRenderer).SplitterExtent = 5;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        private void menuItemOff_Click(object sender, EventArgs e)
        {
            try
            {
                menuItemOff.Checked = (sender == menuItemOff);
                menuItem5PixelSnapDistance.Checked = (sender == menuItem5PixelSnapDistance);
                menuItem10PixelSnapDistance.Checked = (sender == menuItem10PixelSnapDistance);

                if (menuItemOff.Checked)
                    dockManager.MagnetismSnapDistance = 0;
                else if (menuItem5PixelSnapDistance.Checked)
                    dockManager.MagnetismSnapDistance = 5;
                else if (menuItem10PixelSnapDistance.Checked)
                    dockManager.MagnetismSnapDistance = 10;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        private void menuItem5PixelSnapDistance_Click(object sender, EventArgs e)
        {
            try
            {
                menuItemOff.Checked = (sender == menuItemOff);
                menuItem5PixelSnapDistance.Checked = (sender == menuItem5PixelSnapDistance);
                menuItem10PixelSnapDistance.Checked = (sender == menuItem10PixelSnapDistance);

                if (menuItemOff.Checked)
                    dockManager.MagnetismSnapDistance = 0;
                else if (menuItem5PixelSnapDistance.Checked)
                    dockManager.MagnetismSnapDistance = 5;
                else if (menuItem10PixelSnapDistance.Checked)
                    dockManager.MagnetismSnapDistance = 10;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        private void menuItem10PixelSnapDistance_Click(object sender, EventArgs e)
        {
            try
            {
                menuItemOff.Checked = (sender == menuItemOff);
                menuItem5PixelSnapDistance.Checked = (sender == menuItem5PixelSnapDistance);
                menuItem10PixelSnapDistance.Checked = (sender == menuItem10PixelSnapDistance);

                if (menuItemOff.Checked)
                    dockManager.MagnetismSnapDistance = 0;
                else if (menuItem5PixelSnapDistance.Checked)
                    dockManager.MagnetismSnapDistance = 5;
                else if (menuItem10PixelSnapDistance.Checked)
                    dockManager.MagnetismSnapDistance = 10;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemNoGap_Click(object sender, EventArgs e)
        {
            try
            {
                menuItemNoGap.Checked = (sender == menuItemNoGap);
                menuItem1PixelGap.Checked = (sender == menuItem1PixelGap);
                menuItem2PixelGap.Checked = (sender == menuItem2PixelGap);

                if (menuItemNoGap.Checked)
                    dockManager.MagnetismGapDistance = 0;
                else if (menuItem1PixelGap.Checked)
                    dockManager.MagnetismGapDistance = 1;
                else if (menuItem2PixelGap.Checked)
                    dockManager.MagnetismGapDistance = 2;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItem1PixelGap_Click(object sender, EventArgs e)
        {
            try
            {
                menuItemNoGap.Checked = (sender == menuItemNoGap);
                menuItem1PixelGap.Checked = (sender == menuItem1PixelGap);
                menuItem2PixelGap.Checked = (sender == menuItem2PixelGap);

                if (menuItemNoGap.Checked)
                    dockManager.MagnetismGapDistance = 0;
                else if (menuItem1PixelGap.Checked)
                    dockManager.MagnetismGapDistance = 1;
                else if (menuItem2PixelGap.Checked)
                    dockManager.MagnetismGapDistance = 2;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItem2PixelGap_Click(object sender, EventArgs e)
        {
            try
            {
                menuItemNoGap.Checked = (sender == menuItemNoGap);
                menuItem1PixelGap.Checked = (sender == menuItem1PixelGap);
                menuItem2PixelGap.Checked = (sender == menuItem2PixelGap);

                if (menuItemNoGap.Checked)
                    dockManager.MagnetismGapDistance = 0;
                else if (menuItem1PixelGap.Checked)
                    dockManager.MagnetismGapDistance = 1;
                else if (menuItem2PixelGap.Checked)
                    dockManager.MagnetismGapDistance = 2;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemTabbedMDITabImagesVisible_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.TabbedMdiTabImagesVisible = !dockManager.TabbedMdiTabImagesVisible;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemNextWindowNavigationEnabled_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.NextWindowNavigationEnabled = !dockManager.NextWindowNavigationEnabled;
                menuItemNextWindowNavigationEnabled.Checked = dockManager.NextWindowNavigationEnabled;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemToolAndDocumentWindow_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.NextWindowNavigationType = NextWindowNavigationType.ToolAndDocumentWindow;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemmenuItemToolWindow_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.NextWindowNavigationType = NextWindowNavigationType.ToolWindow;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemDocumentWindowOnly_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.NextWindowNavigationType = NextWindowNavigationType.DocumentWindow;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemNoneMdiStyle_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.DocumentMdiStyle = DocumentMdiStyle.None;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemStandard_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.DocumentMdiStyle = DocumentMdiStyle.Standard;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemTabbed_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.DocumentMdiStyle = DocumentMdiStyle.Tabbed;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemToolWindowInnerFill_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.DocumentMdiStyle = DocumentMdiStyle.ToolWindowInnerFill;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void noneToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.TabbedMdiContainerButtonStyle = TabbedMdiContainerButtonStyle.None;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void dropDownButtonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.TabbedMdiContainerButtonStyle = TabbedMdiContainerButtonStyle.DropDownButton;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void scrollButtonsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.TabbedMdiContainerButtonStyle = TabbedMdiContainerButtonStyle.ScrollButtons;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemDockable_Click(object sender, EventArgs e)
        {
            try
            {
                if (dockManager.FocusedToolWindow != null)
                {
                    switch (dockManager.FocusedToolWindow.State)
                    {
                        case ToolWindowState.Dockable:
                        case ToolWindowState.ToolTabWell:
                            // Do nothing, the tool window is already Dockable (final destination)
                            break;
                        default:
                            if (dockManager.FocusedToolWindow.AutoHideContainer != null)
                            {
                                // It should be docked in the container, but let's search the tab groups just to be sure
                                AutoHideTabGroupCollection graphCollection =
                                    dockManager.FocusedToolWindow.AutoHideContainer.AutoHideTabStripPanel.TabGroups;
                                for (int index = graphCollection.Count - 1; index >= 0; index--)
                                    if (graphCollection[index].ContainsToolWindow(dockManager.FocusedToolWindow))
                                    {
                                        graphCollection[index].ChangeAllToolWindowsToDockable();
                                        break;
                                    }
                            }
                            else
                                dockManager.FocusedToolWindow.State = ToolWindowState.Dockable;
                            break;
                    }
                }
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemTabbedDocument_Click(object sender, EventArgs e)
        {
            try
            {
                if (dockManager.FocusedToolWindow != null)
                    dockManager.FocusedToolWindow.State = ToolWindowState.TabbedDocument;
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemAutoHide_Click(object sender, EventArgs e)
        {
            try
            {
                if (dockManager.FocusedToolWindow != null)
                {
                    if (dockManager.FocusedToolWindow.ToolWindowContainer != null)
                        dockManager.FocusedToolWindow.ToolWindowContainer.AutoHide();
                    else
                        dockManager.FocusedToolWindow.State = ToolWindowState.AutoHide;
                }
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemHide_Click(object sender, EventArgs e)
        {
            try
            {
                if (dockManager.FocusedToolWindow != null)
                    dockManager.FocusedToolWindow.Close();
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemAutoHideAll_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.AutoHideAllToolWindowsDockedInHost();
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemNewHorizontalTabGroup_Click(object sender, EventArgs e)
        {
            try
            {
                if (dockManager.SelectedDocument != null)
                    dockManager.SelectedDocument.MoveToNewHorizontalTabbedMdiContainer();
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemNewVerticalTabGroup_Click(object sender, EventArgs e)
        {
            try
            {
                if (dockManager.SelectedDocument != null)
                    dockManager.SelectedDocument.MoveToNewVerticalTabbedMdiContainer();
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemMoveToNextTabGroup_Click(object sender, EventArgs e)
        {
            try
            {
                if (dockManager.SelectedDocument != null)
                    dockManager.SelectedDocument.MoveToNextTabbedMdiContainer();
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemMoveToPreviousTabGroup_Click(object sender, EventArgs e)
        {
            try
            {
                if (dockManager.SelectedDocument != null)
                    dockManager.SelectedDocument.MoveToPreviousTabbedMdiContainer();
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemCascade_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.CascadeDocuments();
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemTileHorizontally_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.TileDocumentsHorizontally();
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        void menuItemTileVertically_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.TileDocumentsVertically();
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }

        void OnAboutMenuItemClick(Object sender, EventArgs e)
        {
            try
            {
                new AboutDialog().ShowDialog(this);
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }

        void OnSysInfoMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                ProgramList sysInfo = new ProgramList();
                sysInfo.ShowDialog(this);
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }

        void OnMainFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!closeMicroMonitorFlag)
                {
                    e.Cancel = true;
                    return;
                }
                if (UIManager.ReadWriteFlag)
                {
                    e.Cancel = true;
                    return;
                }
                if (!closeOfflineOperationsFlag)
                {
                    e.Cancel = true;
                    return;
                }
                SaveIniFile();
                DataMicroprocessorSetup.IsDataGridEdited = false;
                ToolWindow tool = dockManager.ToolWindows["ReeferSetupLive"];
                if (tool != null)
                {
                    if ((tool.Controls[0] as DataMicroprocessorSetup).SetupModes == Enumerations.EnumSetupModes.Intelliset && DataMicroprocessorSetup.IsIntellisetGridEdited)
                        DataMicroprocessorSetup.IsIntellisetGridEdited = false;
                }

                Driver.DriverContainer driver = Driver.DriverContainer.DriverCont;
                if (driver != null)
                    driver.Disconnect();

                Renritia.Communication.USBSerialAdapterChangeEvent.StopManagementWatcher();
                Renritia.Communication.USBMassStorageDeviceChangeEvent.StopManagementWatcher();

                if (ApexNotifyIcon != null)
                {
                    ApexNotifyIcon.Visible = false;
                    ApexNotifyIcon = null;
                }
                this.FormClosing -= new FormClosingEventHandler(this.OnMainFormClosing);
            }
            catch (System.Reflection.TargetInvocationException targetInvocationException)
            { AuditHandler.LogError(targetInvocationException.StackTrace); }
            catch (System.Runtime.InteropServices.COMException comExceptionException)
            { AuditHandler.LogError(comExceptionException.StackTrace); }
            catch (Exception expException)
            {
                AuditHandler.LogError(expException.StackTrace);
            }
        }

        private int SearchBytePattern(byte[] pattern, byte[] bytes)
        {
            int matches = 0;
            try
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    if (pattern[0] == bytes[i] && bytes.Length - i >= pattern.Length)
                    {
                        bool ismatch = true;
                        for (int j = 1; j < pattern.Length && ismatch == true; j++)
                        {
                            if (bytes[i + j] != pattern[j])
                                ismatch = false;
                        }
                        if (ismatch)
                        {
                            matches++;
                            i += pattern.Length - 1;
                        }
                    }
                }
            }
            catch
            {
            }
            return matches;
        }

        public void OpenSetFile()
        {
            try
            {
                if (!IsFileInUse(UIManager.DotSetFileName))
                {
                    Common.Utilities.glblnLaunchIntellisetViewMode = true;
                    OnViewIntellisetMenuItemClick(null, null);
                    ToolWindow tool = dockManager.ToolWindows["CreateEditDotSetFile"];
                    if (tool != null)
                    {
                        DataMicroprocessorSetup dataSetup = (tool.Controls[0] as DataMicroprocessorSetup);
                        if (dataSetup != null)
                        {
                            dataSetup.SetupModes = Enumerations.EnumSetupModes.Set;
                            dataSetup.OpenSetfile(UIManager.DotSetFileName);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                UIManager.IntellisetOpenInProgress = false;
            }
        }

        void OnViewIntellisetMenuItemClick(Object sender, EventArgs e)
        {
            try
            {
                IsViewIntellisetClick = true;
                if (!isIntelliSetItemClicked)
                {
                    isIntelliSetItemClicked = true;

                    ToolWindow tool = dockManager.ToolWindows["CreateEditDotSetFile"];
                    DeviceInfo device = UIManager.CurrentDevice;
                    string fileName = UIManager.DotSetFileName;
                    if (UIManager.CurrentDevice != null)
                    {
                        if (tool != null)
                        {
                            tool.Dispose();
                            tool = null;
                        }
                    }
                    if (tool != null)
                    {
                        if (tool.Text != "View IntelliSet")
                        {
                            tool.Dispose();
                            tool = null;
                        }
                    }
                    if (tool == null && !dockManager.ToolWindows.Contains("CreateEditDotSetFile"))
                    {
                        if (Common.Utilities.glblnLaunchIntellisetViewMode)
                        {
                            MainForm.isFromPCCard = false;
                            UIManager.CurrentDevice = device;
                            UIManager.DotSetFileName = fileName;
                            DataMicroprocessorSetup dataSetup = new DataMicroprocessorSetup(Enumerations.EnumSetupModes.Set);
                            tool = CreateToolWindow(dataSetup, "CreateEditDotSetFile");
                            tool.Text = Common.Resources.ControlResource.ResourceManager.GetString(Enumerations.EnumSetupModes.Set.ToString());
                            tool.Closed += new TabbedMdiWindowEventHandler(CreateEditDotSetFileClosing);
                            Common.Utilities.glblnLaunchIntellisetViewMode = false;
                        }
                        else
                        {
                            OpenFileDialog fileDialog = new OpenFileDialog();
                            fileDialog.Filter = "Setup Files (*.set)|*.set";
                            fileDialog.RestoreDirectory = true;
                            if (fileDialog.ShowDialog() == DialogResult.OK)
                            {
                                fileName = fileDialog.FileName;
                                MainForm.isFromPCCard = false;
                                UIManager.CurrentDevice = device;
                                UIManager.DotSetFileName = fileName;
                                DataMicroprocessorSetup dataSetup = new DataMicroprocessorSetup(Enumerations.EnumSetupModes.Set);
                                tool = CreateToolWindow(dataSetup, "CreateEditDotSetFile");
                                tool.Text = Common.Resources.ControlResource.ResourceManager.GetString(Enumerations.EnumSetupModes.Set.ToString());
                                tool.Closed += new TabbedMdiWindowEventHandler(CreateEditDotSetFileClosing);
                                dataSetup.OpenSetfile(fileName);
                            }
                            else
                            {
                                IsViewIntellisetClick = isIntelliSetItemClicked = false;
                                menuItemSelbeRelExport.Enabled = false;
                                menuItemSelbeRelPrint.Enabled = false;
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (OnSetupModeClicked != null)
                        {
                            if (tool.Text != "View IntelliSet")
                            {
                                OnSetupModeClicked(Enumerations.EnumSetupModes.Set);
                            }
                        }
                    }
                    if (Common.Utilities.glblnIsSelectModelCancelled)
                    {
                        tool.Close();
                        ((Component)tool).Dispose();
                        isIntelliSetItemClicked = false;
                        return;
                    }
                    

                    tool.Activate();
                    tool.Text = Common.Resources.ControlResource.ResourceManager.GetString(Enumerations.EnumSetupModes.Set.ToString());
                    UpdateOfflineStatus(tool.Text);
                    tool.ToolTipText = tool.Text + " Files";
                    CloseAllButThisMenuEnabling();
                    isIntelliSetItemClicked = false;
                }
                IsIntelliset = true;
                IsMaintanance = false;
                IsConfiguration = false;
                menuItemSelbeRelExport.Enabled = true;
                menuItemSelbeRelPrint.Enabled = true;
            }
            catch (Exception ex) { isIntelliSetItemClicked = false; AuditHandler.LogError(ex.StackTrace); }
        }
        void OnIntellisetMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                IsIntellisetClick = true;
                ToolWindow toolQuickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                if (toolQuickLink != null)
                    (toolQuickLink.Controls[0] as QuickLink).EnableDisableSelbeRelQuicklinkItems(true);
                if (!isIntelliSetItemClicked)
                {
                    isIntelliSetItemClicked = true;

                    ToolWindow tool = dockManager.ToolWindows["CreateEditDotSetFile"];
                    DeviceInfo device = UIManager.CurrentDevice;
                    string fileName = UIManager.DotSetFileName;
                    if (UIManager.CurrentDevice != null)
                    {

                        if (tool != null)
                        {
                            tool.Dispose();
                            tool = null;
                        }
                    }

                    if (tool != null)
                    {
                        if (tool.Text != "IntelliSet")
                        {
                            tool.Dispose();
                            tool = null;
                        }
                    }
                    if (tool == null && !dockManager.ToolWindows.Contains("CreateEditDotSetFile"))
                    {
                        MainForm.isFromPCCard = false;
                        UIManager.CurrentDevice = device;
                        UIManager.DotSetFileName = fileName;
                        BaseForm dataSetup = new DataMicroprocessorSetup(Enumerations.EnumSetupModes.Intelliset);
                        tool = CreateToolWindow((BaseForm)dataSetup, "CreateEditDotSetFile");
                        tool.Closed += new TabbedMdiWindowEventHandler(CreateEditDotSetFileClosing);
                    }
                    else
                    {
                        if (OnSetupModeClicked != null)
                        {
                            if (tool.Text != "IntelliSet")
                            {
                                OnSetupModeClicked(Enumerations.EnumSetupModes.Intelliset);
                            }
                        }
                    }
                    if (Common.Utilities.glblnIsSelectModelCancelled)
                    {
                        tool.Close();
                        ((Component)tool).Dispose();
                        isIntelliSetItemClicked = false;
                        return;
                    }
                    tool.Activate();
                    tool.Text = Common.Resources.ControlResource.ResourceManager.GetString(Enumerations.EnumSetupModes.Intelliset.ToString());
                    UpdateOfflineStatus(tool.Text);
                    tool.ToolTipText = tool.Text + " Files";
                    CloseAllButThisMenuEnabling();
                    isIntelliSetItemClicked = false;
                }
                IsIntelliset = true;
                IsMaintanance = false;
                IsConfiguration = false;
                menuItemSelbeRelExport.Enabled = true;
                menuItemSelbeRelPrint.Enabled = true;
            }
            catch (Exception ex) { isIntelliSetItemClicked = false; AuditHandler.LogError(ex.StackTrace); }
        }
        private void CreateEditDotSetFileClosing(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                ToolWindow tool = dockManager.ToolWindows["CreateEditDotSetFile"];
                if (tool != null)
                {
                    tool.Dispose();
                    tool = null;
                }
                SelectQuickLinkItemOnClose();
            }
            catch (Exception ex) { AuditHandler.LogError(ex.StackTrace); }
        }
        #endregion
    }
}
