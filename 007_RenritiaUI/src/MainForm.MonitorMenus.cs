/*
 * Menu and tool-window handlers on the main form open the live monitor, command, module-version
 * and inspection screens as docked tool windows and react when those windows close. Most open
 * handlers follow one pattern. They reset ControllerAdapter.isDontShowMessage and let
 * OnlineOperationsON veto the request. Then they connect tmpSerialObj and either reuse the tool
 * window keyed by the form type's full name or create one through CreateToolWindow.
 * MessageAdapter.isMessage is cleared before the connection work and read afterwards, so the
 * driver warning appears only if something set it in between; it is then set back to true. The PC
 * setup handler reloads settings after its modal dialog, then closes or reactivates windows
 * depending on what changed.
 */
namespace Renritia.UI {
	public partial class MainForm : System.Windows.Forms.Form {

		#region monitorActions
		/// <summary>
		/// Opens or brings forward the single DataRecorderMonitor tool window. The window is looked
		/// up by the form type's full name, so a second click reuses it instead of creating
		/// another. Any exception is logged and swallowed, leaving the UI as it was at the failing
		/// step.
		/// </summary>
		void OnDataRecorderMonitorMenuItemClick(object sender, System.EventArgs e) {
			try {
				// Reset on every entry so a true value left by an earlier handler does not carry
				// into this one.
				Renritia.DataLink.ControllerAdapter.isDontShowMessage = false;
				// A true result ends the handler before any connection is made or window is
				// touched.
				if (OnlineOperationsON("DataRecorderMonitor")) //Before opening the monitor data recorder live need to check any other online screen is open or not
				{
					return;
				}
				tmpSerialObj.ConnectToCom();
				// Cleared here and checked near the end: if it is true again by then, code run
				// between these two points asked for the driver warning.
				Renritia.DataLink.MessageAdapter.isMessage = false;

				// The dock manager indexes tool windows by key; a null result means no monitor
				// window is open yet.
				ActiproSoftware.UIStudio.Dock.ToolWindow _toolWindow = dockManager.ToolWindows[typeof(DataRecorderMonitor).FullName];
				if (_toolWindow == null) {
					BaseForm _form = new DataRecorderMonitor();
					(_form as DataRecorderMonitor).eventDisableDatalinkRelatedMenuItems += new DataRecorderMonitor.delDisableDatalinkRelatedMenuItems(SetQuickLinkForSummit);
					_toolWindow = CreateToolWindow(_form);
					// Closed is handled on this form by OnToolWindowClosing, while Closing goes to
					// the monitor form's own handler.
					_toolWindow.Closed += new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventHandler(OnToolWindowClosing);
					_toolWindow.Closing += new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowClosingEventHandler((_form as DataRecorderMonitor).OnDataRecorderMonitorFormClosed);
				}
				_toolWindow.Activate();
				// The tooltip gets a " Live" suffix, and that suffixed text, not the window title,
				// is what the quick link panel is told to select below.
				_toolWindow.ToolTipText = _toolWindow.Text + " Live";

				// The quick link panel is optional; when it is docked, its first control is cast
				// to QuickLink and the matching item is selected.
				ActiproSoftware.UIStudio.Dock.ToolWindow toolWin = dockManager.ToolWindows[typeof(QuickLink).FullName];
				if (toolWin != null) {
					(toolWin.Controls[0] as QuickLink).hToolbox_Select(_toolWindow.ToolTipText, _toolWindow.Key);
				}
				CloseAllButThisMenuEnabling();
				if (Renritia.Common.Utilities.glblnAppInDemoMode) {
					statusLblMessage.Text = "Demo Mode";
				}
				if (Renritia.DataLink.MessageAdapter.isMessage) {
					System.Windows.Forms.MessageBox.Show(MdiParent, Renritia.Common.Resources.MessageResource.ValidationForCCNDrivers, Renritia.DataLink.ControllerAdapter.strAppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				// Set back to true whether or not the warning was shown.
				Renritia.DataLink.MessageAdapter.isMessage = true;
			}
			catch (System.Exception _ex) {
				// Only the stack trace is logged, not the exception message.
				Renritia.Common.AuditHandler.LogError(_ex.StackTrace);
			}
		}

		/// <summary>
		/// Wired to the Closed event of the data recorder monitor window: it resets the status bar,
		/// then passes the monitor's type name to CloseForm.
		/// </summary>
		void OnToolWindowClosing(System.Object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs e) {
			try {
				UpdateDefaultStatus();
				CloseForm(typeof(DataRecorderMonitor).FullName);
			}
			catch (System.Exception ex) {
				Renritia.Common.AuditHandler.LogError(ex.StackTrace);
			}
		}

		/// <summary>
		/// Follows the same flow as the data recorder monitor handler, with two differences. The
		/// quick link item is selected only when the window is first created, using the plain
		/// window title. The tooltip carries no " Live" suffix.
		/// </summary>
		void OnMicroprocessorMonitorMenuItemClick(object sender, System.EventArgs e) {
			try {
				Renritia.DataLink.ControllerAdapter.isDontShowMessage = false;
				if (OnlineOperationsON("MicroprocessorMonitor")) {
					return;
				}
				tmpSerialObj.ConnectToCom();
				Renritia.DataLink.MessageAdapter.isMessage = false;
				ActiproSoftware.UIStudio.Dock.ToolWindow _toolWindow = dockManager.ToolWindows[typeof(MicroprocessorMonitor).FullName];
				if (_toolWindow == null) {
					BaseForm _form = new MicroprocessorMonitor();
					(_form as MicroprocessorMonitor).evtDisablePcSetupForSummit += new MicroprocessorMonitor.delDisablePCSetupForsummit(SetPCSetupForSummit);
					_toolWindow = CreateToolWindow(_form);
					// Closing goes to the monitor form itself and Closed to
					// OnMicroprocessorMonitorClosed below.
					_toolWindow.Closing += new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowClosingEventHandler((_form as MicroprocessorMonitor).OnMicroprocessorMonitorClosing);
					_toolWindow.Closed += new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventHandler(OnMicroprocessorMonitorClosed);
					ActiproSoftware.UIStudio.Dock.ToolWindow toolWin = dockManager.ToolWindows[typeof(QuickLink).FullName];
					if (toolWin != null) {
						(toolWin.Controls[0] as QuickLink).hToolbox_Select(_toolWindow.Text, _toolWindow.Key);
					}
				}
				_toolWindow.Activate();
				_toolWindow.ToolTipText = _toolWindow.Text;
				CloseAllButThisMenuEnabling();
				if (Renritia.Common.Utilities.glblnAppInDemoMode) {
					statusLblMessage.Text = "Demo Mode";
				}
				if (Renritia.DataLink.MessageAdapter.isMessage) {
					System.Windows.Forms.MessageBox.Show(MdiParent, Renritia.Common.Resources.MessageResource.ValidationForCCNDrivers, Renritia.DataLink.ControllerAdapter.strAppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				Renritia.DataLink.MessageAdapter.isMessage = true;
			}
			catch (System.Exception ex) {
				Renritia.Common.AuditHandler.LogError(ex.StackTrace);
			}
		}

		/// <summary>
		/// Resets the status bar, then returns focus to the main form if no document tab is left.
		/// </summary>
		void OnMicroprocessorMonitorClosed(System.Object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs e) {
			try {
				UpdateDefaultStatus();
				// The using block disposes whatever tool window is still registered under the
				// monitor's key when it ends; a null lookup is allowed, because using skips
				// disposal of null.
				using (dockManager.ToolWindows[typeof(MicroprocessorMonitor).FullName]) {
					if (dockManager.ActiveDocuments.Count == 0) {
						this.Focus();
					}
				}
			}
			catch (System.Exception ex) {
				Renritia.Common.AuditHandler.LogError(ex.StackTrace);
			}
		}

		/// <summary>
		/// Scans all tool windows in order and returns true at the first one whose key is in the
		/// fixed set of online screens; it returns false for a null or empty collection. The same
		/// key list is repeated in menuItemPCSetUp_Click, so adding an online screen means updating
		/// both places.
		/// </summary>
		private bool IsAnyOnlineFormOpened()
		{
			bool IsAnyFormOpened = false;
			ActiproSoftware.UIStudio.Dock.ToolWindowCollection toolWindowCollection = dockManager.ToolWindows;
			if (toolWindowCollection != null)
			{
				foreach (ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow in toolWindowCollection)
				{
					if (toolWindow.Key == "ReeferSetupLive" //Reefer Setup Live
						|| toolWindow.Key == "Renritia.UI.Commands"//Monitor Microprocessor CCN
						|| toolWindow.Key == "Renritia.UI.SetNewMicroHours"//Set New Micro Hours
						|| toolWindow.Key == "Renritia.UI.MicroprocessorOverride"//Override Control System
						|| toolWindow.Key == "Renritia.UI.MicroprocessorInfo"//Set Micro Information
						|| toolWindow.Key == "Renritia.UI.DataRecorderDownload"//DataRecorder Download Live
						|| toolWindow.Key == "Renritia.UI.MicroprocessorMonitor"//Monitor Microprocessor CCN
						|| toolWindow.Key == "Renritia.UI.DataRecorderMonitor")//Monitor Data Recorder Live
					{
						IsAnyFormOpened = true;
						break;
					}
				}
			}
			return IsAnyFormOpened;
		}

		/// <summary>
		/// Shows the PC setup dialog modally. On OK it reloads settings, switches the CAN-dependent
		/// menus, refreshes screens, deals with open online windows and restores the earlier focus.
		/// Any other result only reselects the quick link item.
		/// </summary>
		void menuItemPCSetUp_Click(object sender, System.EventArgs e) {
			try {
				// Snapshot of the focused window key, taken before the modal dialog and the window
				// closing below can change it.
				string _currentFocusedWindowKey = _currentFocusedWindowdKey;
				string templastFocusedWindowKey = string.Empty;
				// Remembers the first visible active document other than
				// TextView_SensorsAndEvents; that key is reactivated after setup.
				foreach (ActiproSoftware.UIStudio.Dock.ToolWindow tw in dockManager.ActiveDocuments) {
					if (tw.Key != "TextView_SensorsAndEvents") {
						if (tw.Visible) {
							templastFocusedWindowKey = tw.Key;
							break;
						}
					}
				}

				// For the BRIRORENView install type, both true-view flags are raised before
				// PCSetUp is built, and PCSetUp receives this form.
				if (Renritia.Common.Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.BRIRORENView) {
					isTrueView = true;
					isTrueViewConnectionMode = true;
				}
				PCSetUp pcSetUp = new PCSetUp(this);
				pcSetUp.ShowDialog();

				string message = string.Empty;
				SelectQuickLinkItemOnClose();//Need to select the quick link toolbox item on close
				// pcSetUp.result, not the ShowDialog return value, decides whether anything is
				// applied.
				if (pcSetUp.result == System.Windows.Forms.DialogResult.OK) {
					LoadPCData();
					tSStatus.Text = "Ready";

					// A CAN connection calls EnableCANMenuItemAndQuickLinkStatus with false; every
					// other connection type calls it with true.
					if (Renritia.Common.Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.CAN)
						EnableCANMenuItemAndQuickLinkStatus(false);
					else
						EnableCANMenuItemAndQuickLinkStatus(true);

					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					message = string.Empty;
					// The data filter is reset to FactorySet before the report and other screens
					// are refreshed, so they refresh under that filter.
					UIManager.dataFilter = Renritia.Document.Enumerations.DataFilter.FactorySet;

					RefreshReportScreens();
					RefreshOtherScreens();

					// A change of connection type, mode of operation or COM port takes this
					// branch; otherwise the else branch below handles the remaining cases.
					if (pcSetUp.isConnectionTypeChanged || pcSetUp.isModeofOperationChanged || pcSetUp.isCOMPortChanged) {
						ActiproSoftware.UIStudio.Dock.ToolWindowCollection toolWindowCollection = dockManager.ToolWindows;
						// Closes and disposes the first tool window that has no key, then stops,
						// so any later keyless window stays open.
						foreach (ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow in dockManager.ToolWindows) {
							if (toolWindow.Key == null) {
								toolWindow.Close();
								toolWindow.Dispose();
								break;
							}
						}
						// The notice appears only when there are more than two tool windows and at
						// least one online screen; the break below means only the first online
						// window found in the collection is closed.
						if ((toolWindowCollection.Count > 2) && IsAnyOnlineFormOpened())
						{
							System.Windows.Forms.MessageBox.Show(string.Format(Renritia.Common.Resources.MessageResource.ValidationForPCSetUpScreen, message), UIManager.TrimAppName(UIManager.AppName), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
							foreach (ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow in toolWindowCollection) {
								if (toolWindow.Key == "ReeferSetupLive" || toolWindow.Key == "Renritia.UI.Commands" || toolWindow.Key == "Renritia.UI.SetNewMicroHours" || toolWindow.Key == "Renritia.UI.MicroprocessorOverride" || toolWindow.Key == "Renritia.UI.MicroprocessorInfo" || toolWindow.Key == "Renritia.UI.DataRecorderDownload" || toolWindow.Key == "Renritia.UI.MicroprocessorMonitor" || toolWindow.Key == "Renritia.UI.DataRecorderMonitor")
								{
									toolWindow.Close();
									break;
								}
							}
						}
					}
					else if (dockManager.ToolWindows.Count > 2) {
						//When COM Port, port and channel are unchanged, when selecting PC Setup all Online screens should be restarted
						ActiproSoftware.UIStudio.Dock.ToolWindow _preWindow = null;
						// The chain is ordered, so only the first match sets the message. For
						// example, with both MicroprocessorInfo and ReeferSetupLive open, message
						// becomes "Set Micro Information". The first three cases leave _preWindow
						// null, so nothing is shown or closed for them.
						if (dockManager.ToolWindows["Renritia.UI.MicroprocessorInfo"] != null) {
							message = "Set Micro Information";
						}
						else if (dockManager.ToolWindows["Renritia.UI.Commands"] != null) {
							message = "Set Date/Time";
						}
						else if (dockManager.ToolWindows["Renritia.UI.DataRecorderDownload"] != null) {
							message = "Download Live";
						}
						else if (dockManager.ToolWindows["CreateEditDotSetFile"] != null) {
							_preWindow = dockManager.ToolWindows["CreateEditDotSetFile"];
							message = dockManager.ToolWindows["CreateEditDotSetFile"].Text;
						}
						else if (dockManager.ToolWindows["ReeferSetupLive"] != null) {
							_preWindow = dockManager.ToolWindows["ReeferSetupLive"];
							if (string.IsNullOrEmpty(message)) {
								message = "Reefer Setup Live";
							}
							else {
								message = message + " and Reefer Setup Live";
							}

						}
						else if (dockManager.ToolWindows["Renritia.UI.MicroprocessorMonitor"] != null) {
							_preWindow = dockManager.ToolWindows["Renritia.UI.MicroprocessorMonitor"];
							message = "Monitor Reefer live";
						}
						else if (dockManager.ToolWindows["Renritia.UI.DataRecorderMonitor"] != null) {
							_preWindow = dockManager.ToolWindows["Renritia.UI.DataRecorderMonitor"];
							message = "Monitor Data Recorder Live";
						}
						else if (dockManager.ToolWindows["Renritia.UI.MicroprocessorOverride"] != null) {
							_preWindow = dockManager.ToolWindows["Renritia.UI.MicroprocessorOverride"];
							message = "Override Control System";
						}
						// The selected window is closed only after the user dismisses the notice.
						if (_preWindow != null) {
							System.Windows.Forms.MessageBox.Show(string.Format("Unit changed for '{0}'. Window will be getting closed to take effect.", message), UIManager.TrimAppName(UIManager.AppName), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
							_preWindow.Close();
						}
					}
					// Focus is restored in two steps: the remembered visible document is activated
					// first. Then, if the window focused before the dialog was a different one, it
					// is activated last so it ends up in front. Both keys must be non-empty, or
					// focus is left alone.
					if (!string.IsNullOrEmpty(_currentFocusedWindowKey) && !string.IsNullOrEmpty(templastFocusedWindowKey)) {
						foreach (ActiproSoftware.UIStudio.Dock.TabbedMdiWindow tw in dockManager.ToolWindows) {
							if (tw.Key == templastFocusedWindowKey) {
								tw.Activate(true);
								break;
							}
						}

						if (_currentFocusedWindowKey != templastFocusedWindowKey) {
							foreach (ActiproSoftware.UIStudio.Dock.TabbedMdiWindow tw in dockManager.ToolWindows) {
								if (tw.Key == _currentFocusedWindowKey) {
									tw.Activate(true);
									break;
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex) {
				Renritia.Common.AuditHandler.LogError(ex.StackTrace);
			}
		}

		/// <summary>
		/// Raises the true-view unit-setup flags and then reuses the PC setup handler, so PCSetUp,
		/// which is built with this form, runs with them set.
		/// </summary>
		private void menuReportsUnits_Click(object sender, System.EventArgs e) {
			try {
				isTrueView = true;
				isTrueViewSetupUnitMode = true;
				this.menuItemPCSetUp_Click(sender, e);
			}
			catch (System.Exception ex) {
				Renritia.Common.AuditHandler.LogError(ex.StackTrace);
			}
		}

		/// <summary>
		/// The dialog is disposed after the quick link reselection, and the status bar then shows
		/// User.SuccessMessage whatever the dialog returned.
		/// </summary>
		void menuItemChangePassword_Click(object sender, System.EventArgs e) {
			try {
				ChangePassword changePassword = new ChangePassword();
				changePassword.ShowDialog();

				SelectQuickLinkItemOnClose();//Need to select the quick link toolbox item on close

				changePassword.Dispose();

				ShowStatusMessage(Renritia.Common.User.SuccessMessage);
			}
			catch (System.Exception ex) {
				Renritia.Common.AuditHandler.LogError(ex.StackTrace);
			}
		}

		/// <summary>
		/// Opens the Commands tool window on its trip start page, but only when ShowCommandsDialog
		/// on a separate Commands instance returns true; otherwise nothing changes. If a Commands
		/// window is already open on another page, it is switched to trip start in place instead of
		/// a second window being created.
		/// </summary>
		void menuItemCommandTripStart_Click(object sender, System.EventArgs e) {
			try {
				// The wait cursor is put back to the default on the early return and in the catch.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				Renritia.DataLink.ControllerAdapter.isDontShowMessage = false;
				if (OnlineOperationsON("Commands")) //Before opening the download data live need to check any other online screen is open or not
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					return;
				}
				tmpSerialObj.ConnectToCom();
				ActiproSoftware.UIStudio.Dock.ToolWindow _toolWindow = dockManager.ToolWindows[typeof(Commands).FullName];
				Renritia.DataLink.MessageAdapter.isMessage = false;

				if (_toolWindow == null)
				{
					Commands cmd = new Commands(Renritia.Document.Enumerations.CommandWindow.EnterTripStart);

					if (cmd.ShowCommandsDialog())
					{

						BaseForm _form = new Commands(Renritia.Document.Enumerations.CommandWindow.EnterTripStart);
						// Set true only for the duration of CreateToolWindow and cleared right
						// after.
						Renritia.DataLink.ControllerAdapter.isDontShowMessage = true;
						_toolWindow = CreateToolWindow(_form);
						Renritia.DataLink.ControllerAdapter.isDontShowMessage = false;
						_toolWindow.Closed += new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventHandler(this.OnCommandTripClosed);
						_toolWindow.Activate(); //Sets the focus for the ToolWindow control.	
						_toolWindow.ToolTipText = Renritia.Common.Resources.ConstantResource.TripStartComment;
						CloseAllButThisMenuEnabling();
					}

				}

				else if (_toolWindow.Text != Renritia.Common.Resources.ControlResource.EnterTripStartComment_Text)
				{
					// Reached when a Commands window exists with a title other than the trip start
					// text. A window already showing trip start skips both branches and is not
					// reactivated.
					Commands cmd = new Commands(Renritia.Document.Enumerations.CommandWindow.EnterTripStart);

					if (cmd.ShowCommandsDialog())
					{

						(_toolWindow.Controls[0] as Commands).LoadAppropriateForm(Renritia.Document.Enumerations.CommandWindow.EnterTripStart);
						// The title is updated after reloading, so the check above recognises trip
						// start on the next click.
						_toolWindow.Text = Renritia.Common.Resources.ControlResource.EnterTripStartComment_Text;
						_toolWindow.Activate(); //Sets the focus for the ToolWindow control.	
						_toolWindow.ToolTipText = Renritia.Common.Resources.ConstantResource.TripStartComment;
						CloseAllButThisMenuEnabling();
					}

				}

				if (Renritia.Common.Utilities.glblnAppInDemoMode)
				{
					statusLblMessage.Text = "Demo Mode";
				}
				if (Renritia.DataLink.MessageAdapter.isMessage)
				{
					System.Windows.Forms.MessageBox.Show(MdiParent, Renritia.Common.Resources.MessageResource.ValidationForCCNDrivers, Renritia.DataLink.ControllerAdapter.strAppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				Renritia.DataLink.MessageAdapter.isMessage = true;
			}
			catch (System.Exception ex) {
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				Renritia.Common.AuditHandler.LogError(ex.StackTrace);

			}
		}

		/// <summary>
		/// Only the serial disconnect is guarded by a try/catch here; its failure goes to CANLogger
		/// instead of the audit log. The test dialog then opens modally with the main form as
		/// owner.
		/// </summary>
		void menuItemSerialPortCheck_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			Renritia.DataLink.ControllerAdapter.isDontShowMessage = false;
			if (OnlineOperationsON("SerialPortTest")) //Before opening the Serial Port Test need to check any other online screen is open or not
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				return;
			}
			// Only a Serial connection releases tmpSerialObj before the test; other connection
			// types leave it untouched.
			if (Renritia.Common.Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.Serial) {
				try {
					if (tmpSerialObj != null) {
						tmpSerialObj.Disconnect();
					}
				}
				catch (System.Exception ex) {

					Renritia.Common.CANLogger.WriteLog(ex.StackTrace);
				}
			}
			Renritia.UI.Dialog.SerialPortTest serialPTest = new Renritia.UI.Dialog.SerialPortTest();
			serialPTest.ShowDialog(this);//Serial port test
		}

		/// <summary>
		/// Opens or reuses the ZenithModuleVersions window. A window that comes back from
		/// CreateToolWindow without a key is closed instead of activated, and the quick link panel
		/// is updated only for keyed windows.
		/// </summary>
		void menuItemDisplayModuleVersions_Click(object sender, System.EventArgs e) {
			try {
				Renritia.DataLink.ControllerAdapter.isDontShowMessage = false;
				if (OnlineOperationsON("Get Module Version")) //Before opening the get module version screen need to check any other online screen is open or not
				{
					return;
				}
				tmpSerialObj.ConnectToCom();
				Renritia.DataLink.MessageAdapter.isMessage = false;
				ActiproSoftware.UIStudio.Dock.ToolWindow _toolWindow = dockManager.ToolWindows[typeof(ZenithModuleVersions).FullName];
				if (_toolWindow == null) {
					ZenithModuleVersions _zmv = new ZenithModuleVersions();

					BaseForm _form = new ZenithModuleVersions();
					_toolWindow = CreateToolWindow(_form);
					_toolWindow.Closed += new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventHandler(OnGetModuleInfoClosed);
					if (_toolWindow.Key != null) {
						ActiproSoftware.UIStudio.Dock.ToolWindow toolWin = dockManager.ToolWindows[typeof(QuickLink).FullName];
						if (toolWin != null) {
							(toolWin.Controls[0] as QuickLink).hToolbox_Select(_toolWindow.Text, _toolWindow.Key);
						}
					}
				}
				if (_toolWindow.Key != null) {
					_toolWindow.Activate();
					_toolWindow.ToolTipText = _toolWindow.Text;
				}
				else {
					_toolWindow.Close();
				}
				CloseAllButThisMenuEnabling();

				if (Renritia.Common.Utilities.glblnAppInDemoMode) {
					statusLblMessage.Text = "Demo Mode";
				}
				if (Renritia.DataLink.MessageAdapter.isMessage) {
					System.Windows.Forms.MessageBox.Show(MdiParent, Renritia.Common.Resources.MessageResource.ValidationForCCNDrivers, Renritia.DataLink.ControllerAdapter.strAppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				Renritia.DataLink.MessageAdapter.isMessage = true;
			}
			catch (System.Exception ex) {
				Renritia.Common.AuditHandler.LogError(ex.StackTrace);
			}
		}

		/// <summary>
		/// Builds the SupraPreInspection tool window by hand rather than through CreateToolWindow.
		/// The form is hosted as a borderless, fill-docked child control, and the window is docked
		/// into the main region and floated at 80% of the main form's size. If the shown form
		/// reports isNotSupported, it is closed, OnControllerAdapterDisConnected runs and DockTo is
		/// never called.
		/// </summary>
		void menuItemSupraPreInspection_Click(object sender, System.EventArgs e) {
			ActiproSoftware.UIStudio.Dock.ToolWindow _toolWindow = null;
			try {
				ActivateLastToolWindow();
				BaseForm _preWindow = new SupraPreInspection();

				// A Form must have TopLevel false before it can be added to another control's
				// Controls collection.
				_preWindow.TopLevel = false;
				_preWindow.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				_preWindow.Dock = System.Windows.Forms.DockStyle.Fill;

				_preWindow.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				_toolWindow = new ActiproSoftware.UIStudio.Dock.ToolWindow();

				_toolWindow.Controls.Add(_preWindow);
				_toolWindow.DockManager = dockManager;

				// Visible is set before isNotSupported is read; showing the form raises its Load
				// event.
				_preWindow.Visible = true;

				if (_preWindow.isNotSupported) {
					_preWindow.Close();
					OnControllerAdapterDisConnected();
					return;
				}
				_toolWindow.Text = _preWindow.Text;

				_toolWindow.Dock = System.Windows.Forms.DockStyle.Fill;
				_toolWindow.Key = _preWindow.GetType().ToString();

				_toolWindow.DockTo(dockManager, ActiproSoftware.UIStudio.Dock.DockOperationType.DockInMainRegion);
				_toolWindow.State = ActiproSoftware.UIStudio.Dock.ToolWindowState.Floating;
				_toolWindow.CanDockHostLeft = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
				_toolWindow.CanDockHostRight = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
				_toolWindow.CanDockHostTop = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
				_toolWindow.CanDockHostBottom = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
				_toolWindow.CanAutoHide = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
				_toolWindow.CanBecomeDocument = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
				// Example: with a 1000×700 main form, the floating size is (int)(0.8*1000) by
				// (int)(0.8*700), that is 800×560.
				_toolWindow.FloatingSize = new System.Drawing.Size((int)(0.8 * this.Width), (int)(0.8 * this.Height));
				// Centres on the main form using the window's current Width and Height, then
				// shifts 15 pixels down. For example, a form at (100,50) sized 1000×700 with an
				// 800×560 window gives X = 100+500-400 = 200 and Y = 50+350-280+15 = 135.
				_toolWindow.FloatingLocation = new System.Drawing.Point(this.Location.X + this.Width / 2 - _toolWindow.Width / 2, this.Location.Y + this.Height / 2 - _toolWindow.Height / 2 + 15);
				_toolWindow.AutoScroll = true;
				_toolWindow.Closed += new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventHandler(this.OnSupraPreInspectionClosed);
				_toolWindow.AutoScrollMinSize = _preWindow.Size;
				_toolWindow.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;

				// Outside unit-selection messaging, the port label and CAN menus follow the
				// connection type, and any type other than CAN or Serial leaves them unchanged.
				// With unit selection, the label shows PortID and the override menus are enabled.
				if (Renritia.DataLink.MessageAdapter.m_enum_MessageType != DataLink.enum_MessageType.ApplicationMessageWithUnitSelection) {
					if (Renritia.Common.Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.CAN) {
						sBPort.Text = Renritia.Common.Members.CANChannel;
						EnableCANMenuItemAndQuickLinkStatus(false);
					}
					else if (Renritia.Common.Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.Serial) {
						sBPort.Text = Renritia.Common.Members.PortID;
						EnableCANMenuItemAndQuickLinkStatus(true);
					}
				}
				if (Renritia.DataLink.MessageAdapter.m_enum_MessageType == DataLink.enum_MessageType.ApplicationMessageWithUnitSelection) {
					sBPort.Text = Renritia.Common.Members.PortID;
					SetOverrideMenuStatus(true);
				}
			}
			catch (System.Exception ex) {
				Renritia.Common.AuditHandler.LogError(ex.StackTrace);
			}
		}
		#endregion

		#region toolWindowActions
		/// <summary>
		/// Errors here are swallowed without being logged, unlike in the other closed handlers.
		/// </summary>
		void OnGetModuleInfoClosed(System.Object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs e) {
			try {
				UpdateDefaultStatus();
				CloseForm(typeof(ZenithModuleVersions).FullName);
			}
			catch (System.Exception) {
			}
		}

		/// <summary>
		/// Wired only by the trip start path; CloseForm gets the Commands type name, which is the
		/// same key both Commands entry points open.
		/// </summary>
		void OnCommandTripClosed(System.Object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs e) {
			try {
				UpdateDefaultStatus();
				CloseForm(typeof(Commands).FullName);
			}
			catch (System.Exception ex) {
				Renritia.Common.AuditHandler.LogError(ex.StackTrace);
			}
		}

		/// <summary>
		/// Has the same shape as the trip start handler but targets the SetDateTime page. Here
		/// isMessage is cleared before the online check, and the quick link item is selected both
		/// when the window is created and when an existing one is switched.
		/// </summary>
		void OnCommandsMenuItemClick(object sender, System.EventArgs e) {
			try {
				Renritia.DataLink.MessageAdapter.isMessage = false;
				Renritia.DataLink.ControllerAdapter.isDontShowMessage = false;
				if (OnlineOperationsON("Commands")) //Before opening the setdate/time need to check any other online screen is open or not
				{
					return;
				}
				tmpSerialObj.ConnectToCom();
				ActiproSoftware.UIStudio.Dock.ToolWindow _toolWindow = dockManager.ToolWindows[typeof(Commands).FullName];
				
				if (_toolWindow == null) {
					Commands cmd = new Commands(Renritia.Document.Enumerations.CommandWindow.SetDateTime);

					if (cmd.ShowCommandsDialog()) {

						BaseForm _form = new Commands(Renritia.Document.Enumerations.CommandWindow.SetDateTime);
						Renritia.DataLink.ControllerAdapter.isDontShowMessage = true;
						_toolWindow = CreateToolWindow(_form);
						Renritia.DataLink.ControllerAdapter.isDontShowMessage = false;
						// CreateToolWindow may return null here, in which case no handlers are
						// wired and the later activation is skipped.
						if (_toolWindow != null) {
							_toolWindow.Closed += new ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventHandler(this.OnCommandClosed);
							ActiproSoftware.UIStudio.Dock.ToolWindow toolWin = dockManager.ToolWindows[typeof(QuickLink).FullName];
							if (toolWin != null) {
								(toolWin.Controls[0] as QuickLink).hToolbox_Select(_toolWindow.Text, _toolWindow.Key);
							}
						}
					}
				}

				else if (_toolWindow.Text != Renritia.Common.Resources.ControlResource.QuickLink_Commands) {

					Commands cmd = new Commands(Renritia.Document.Enumerations.CommandWindow.SetDateTime);

					if (cmd.ShowCommandsDialog()) {

						Commands uiCommands = (_toolWindow.Controls[0] as Commands);
						// commandWindowName is set before LoadAppropriateForm, whereas the trip
						// start path only calls LoadAppropriateForm.
						uiCommands.commandWindowName = Renritia.Document.Enumerations.CommandWindow.SetDateTime;
						uiCommands.LoadAppropriateForm(Renritia.Document.Enumerations.CommandWindow.SetDateTime);
						_toolWindow.Text = Renritia.Common.Resources.ControlResource.QuickLink_Commands;
						ActiproSoftware.UIStudio.Dock.ToolWindow toolWin = dockManager.ToolWindows[typeof(QuickLink).FullName];
						if (toolWin != null) {
							(toolWin.Controls[0] as QuickLink).hToolbox_Select(_toolWindow.Text, _toolWindow.Key);
						}
					}

				}

				// Also reached when an existing window already titled QuickLink_Commands skips
				// both branches, in which case it is simply reactivated.
				if (_toolWindow != null) {
					_toolWindow.Activate(); //Sets the focus for the ToolWindow control.	
					_toolWindow.ToolTipText = _toolWindow.Text;
				}
				CloseAllButThisMenuEnabling();
				if (Renritia.Common.Utilities.glblnAppInDemoMode) {
					statusLblMessage.Text = "Demo Mode";
				}
				if (Renritia.DataLink.MessageAdapter.isMessage) {
					System.Windows.Forms.MessageBox.Show(MdiParent, Renritia.Common.Resources.MessageResource.ValidationForCCNDrivers, Renritia.DataLink.ControllerAdapter.strAppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				Renritia.DataLink.MessageAdapter.isMessage = true;

			}
			catch (System.Exception) {
				// Clears the flag so it is not left true if CreateToolWindow throws; nothing is
				// logged.
				Renritia.DataLink.ControllerAdapter.isDontShowMessage = false;
			}
		}
		#endregion
	}
}
