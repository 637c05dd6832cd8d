/*
 * Fills in and toggles a device tab's controls after a device read, and watches the card slot for
 * removed cards. UpdateReadStatus gets a tab page and a DeviceInfo and stores the info in the
 * page's Tag. It then re-enables the screen through EnablingUIControls, rebuilds the folder tree,
 * and shows, hides and relabels links and labels by card type before listing the card's file
 * names. EnablingUIControls and DisablingUIControls read the DeviceInfo back from the selected
 * page's Tag, and they find PCMCIA controls by child index and advance USB controls by name.
 * PCCardChangeEventTrigger starts a one-second timer and a worker thread running ScanPCCardSlot,
 * which refreshes when fewer PCMCIA devices are connected than nPCMCIACount. AddMicroProgramToCard
 * picks a .bex file and writes it, and InitializingDeviceInfo blanks a DeviceInfo's read results
 * and disables the write button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Collections.Generic;

using Microsoft.VisualBasic;
using ActiproSoftware.UIStudio;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;

using Renritia.UI.Properties;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;

namespace Renritia.UI
{
    /// <summary>
    /// This class implements everything that PC Card Screen has to offer.       
    /// </summary>
    public partial class OfflineStorageDeviceOperations: BaseForm 
	{
        #region User Defined functions

            /// <summary>
            /// To Update View Details Panel of Offline Storage Device Operations Screen .Its the call back delegate for thread created to
            /// read device details  and update the UI
            /// </summary>       
            /// <param name="o">Object o a TabStripPage</param>
            /// <param name="objdev">object a DeviceInfo Structure</param>
            private void UpdateReadStatus(Object o, Object objdev)
            {
                // Every failure below is logged and swallowed. If one happens before the last
                // three statements, the progress bar stays visible and the count label keeps its
                // text.
                try
                {
                    // The as cast yields null when objdev is not a DeviceInfo.
                    DeviceInfo deviceInfo = objdev as DeviceInfo;

                    ActiproSoftware.UIStudio.TabStrip.TabStripPage tabPages = o as ActiproSoftware.UIStudio.TabStrip.TabStripPage;
                    // The Tag is set before EnablingUIControls runs, because that method reads the
                    // DeviceInfo back from the selected page's Tag. When this page is the selected
                    // one, that call sees the freshly read device.
                    tabPages.Tag = deviceInfo;
                    // Starts empty so that the file-dependent branches and the final listing loop
                    // see zero files when the device reports no file list.
                    System.Collections.Generic.List<string> lstSetFiles = new System.Collections.Generic.List<string>(); 


                    // Resets the caption of the operations group box, which is a form field rather
                    // than a control on this tab page.
                    grpboxPCCardOperations.Text = ControlResource.OfflineStorageDevice_grpBoxEditPCCardData;

                    // Status row of the page: child 0 of the first panel holds the count label at
                    // index 0 and the progress bar at index 1. These lookups depend on the
                    // designer's child order; if the children are reordered, the as casts return
                    // null or the wrong control.
                    ProgressBar devReadStatus = tabPages.Controls[0].Controls[0].Controls[1] as ProgressBar;
                    Label devCount = tabPages.Controls[0].Controls[0].Controls[0] as Label;

                    //Details Panel controls
                    Label lblCardType = tabPages.Controls[0].Controls[1].Controls[0] as Label;
                    Label lblAdvanceSoftVersion = tabPages.Controls[0].Controls[1].Controls[4] as Label;
                    // Only the software version label, the view link and the write-to-card link
                    // are found by name. All the others are found by index, so only those shift
                    // when children are reordered.
                    Label lblSoftwareVersion = tabPages.Controls[0].Controls[1].Controls["lblSoftwareVersion"] as Label;
                    Label lblNoOfExtractsions = tabPages.Controls[0].Controls[1].Controls[9] as Label;
                    // The disk space label is index 3 of the edit group, the same slot that
                    // EnablingUIControls reads as lblNumber.
                    Label lblDiskSpaceRemaining = tabPages.Controls[0].Controls[2].Controls[1].Controls[3] as Label;

                    // Child 0 of the third panel is the folder box holding the write button and
                    // the tree. Child 1 is the edit group holding the links, the list box and the
                    // disk space label.
                    GroupBox groupBoxCardInfo1 = tabPages.Controls[0].Controls[2].Controls[0] as GroupBox;
                    GroupBox grpboxProgramDeviceEditProg = tabPages.Controls[0].Controls[2].Controls[1] as GroupBox;

                    // Indexes in the edit group: 0 is the configuration link, 1 the create/edit
                    // link, 2 the list box, 3 the disk space label, 4 the write-program link and 5
                    // the erase link.
                    LinkLabel lnkCreate = tabPages.Controls[0].Controls[2].Controls[1].Controls[1] as LinkLabel; //lnkCreateIntelliSet
                    LinkLabel lnkView = tabPages.Controls[0].Controls[2].Controls[1].Controls["lnkViewSetFile"] as LinkLabel; //lnkViewSetFile

                    LinkLabel lnkCreateConfig = tabPages.Controls[0].Controls[2].Controls[1].Controls[0] as LinkLabel; //lnkCreateConfig
                    LinkLabel lnkWriteMicrProgram = tabPages.Controls[0].Controls[2].Controls[1].Controls[4] as LinkLabel;
                    LinkLabel lnkEraseCard = tabPages.Controls[0].Controls[2].Controls[1].Controls[5] as LinkLabel;
                    LinkLabel lnkCreateUpdateCard = tabPages.Controls[0].Controls[2].Controls[1].Controls["lnkWritePrgmToCard"] as LinkLabel; // lnkWritePrgmToCard

                    // This is the same list box that EnablingUIControls restyles, so its font,
                    // size and position are set in several places and the last write wins.
                    ListBox lstShowInfo = tabPages.Controls[0].Controls[2].Controls[1].Controls[2] as ListBox;
                    TreeView tvSetFolder = tabPages.Controls[0].Controls[2].Controls[0].Controls[1] as TreeView;
                    Button btnWriteCard = tabPages.Controls[0].Controls[2].Controls[0].Controls[0] as Button;
                    
                    // For a selected PCMCIA page, EnablingUIControls overwrites these bounds at
                    // once with 300x39 at 155,49. Several card-type cases below then move the list
                    // box again to 56,49.
                    lstShowInfo.SetBounds(56, 39, 350, 36);
                    // Re-enables the screen for the selected page. Nothing changes when that
                    // page's Tag holds no DeviceInfo.
                    EnablingUIControls();
                    if (deviceInfo != null && deviceInfo.fileNames != null)
                    {
                        // Aliases the device's own list rather than copying it. Clearing
                        // deviceInfo.fileNames later, as InitializingDeviceInfo does, therefore
                        // empties this view too.
                        lstSetFiles = deviceInfo.fileNames;
                    }

                    // The write button starts disabled on every read, and nothing in this method
                    // enables it again.
                    btnWriteCard.Enabled = false;
                    // The tree is rebuilt from scratch so that folders from a previously read card
                    // do not linger.
                    tvSetFolder.Nodes.Clear();

                    // The SET folder is built for settings-bearing cards. A combined card passes
                    // both this test and the next one and gets both folders. CONFIG_ONLY,
                    // EXTRACTION and option cards get none.
                    if ((deviceInfo.cardType == enum_CardType.SMARTSET_ONLY)
                        || (deviceInfo.cardType == enum_CardType.MAINTENANCE)
                        || (deviceInfo.cardType == enum_CardType.SMARTSET_AND_PROGRAM))
                    {
                        CreateSETFolderNode(tvSetFolder, tabPages, deviceInfo);
                    }

                    if ((deviceInfo.cardType == enum_CardType.PROGRAM_ONLY)
                        || (deviceInfo.cardType == enum_CardType.SMARTSET_AND_PROGRAM))
                    {
                        CreateBEXFolderNode(tvSetFolder, tabPages, deviceInfo);
                     }

                    tvSetFolder.MouseDown += new MouseEventHandler(tvSetFolder1_Mousedown);

                    // Default link positions. The MAINTENANCE case below moves the links into its
                    // own three-row layout.
                    lnkWriteMicrProgram.Location = new Point(56, 93);
                    lnkCreate.Location = new Point(245, 93);

                    // Called before the switch. Each case of the switch then sets visibility, text
                    // and enabling for its card type.
                    DiableAllUIInformation();

                    // Cleared here so that the option lines added in the switch come before any
                    // file names appended at the end.
                    lstShowInfo.Items.Clear();
                    
                    // A read started from the download action leaves editing and writing disabled
                    // for every card type except EXTRACTION, whose case can still open the
                    // download screen.
                    if (UIManager.FromDownloadClick && deviceInfo.cardType != enum_CardType.EXTRACTION)
                    {
                        grpboxProgramDeviceEditProg.Enabled = false;
                        btnWriteCard.Enabled = false;
                    }
                    // Each case sets the card label and the links it needs. A case that does not
                    // touch a control leaves it in the state the earlier steps gave it.
                    switch (deviceInfo.cardType)
                    {
                        case enum_CardType.SMARTSET_AND_PROGRAM:
                            lblCardType.Text = ElementResource.ProgramAndIntellisetCard;
                            lblSoftwareVersion.Visible = true;
                            lblAdvanceSoftVersion.Text = deviceInfo.advanceSoftwareVersion;
                            lblAdvanceSoftVersion.Visible = true;
                            lnkWriteMicrProgram.Text = MessageResource.CreateNew + " " + ElementResource.Intelliset;  // reuse of object.
                            lnkWriteMicrProgram.Visible = true;
                            lnkWriteMicrProgram.Enabled = true;
                            lblNoOfExtractsions.Visible = false;
                            // Edit, erase and view are offered only when files are present. With
                            // none, create and view are hidden, but erase keeps its earlier state.
                            if (lstSetFiles.Count > 0)
                            {
                                lnkCreate.Text = MessageResource.Edit + " " + ElementResource.Intelliset;
                                lnkCreate.Visible = true;
                                lnkCreate.Enabled = true;

                                lnkEraseCard.Visible = true;
                                lnkEraseCard.Enabled = true;

                                lnkView.Text = ElementResource.ViewIntellisetFile;
                                lnkView.Visible = true;
                                lnkView.Enabled = true;
                            }
                            else
                            {
                                lnkCreate.Visible = false;
                                lnkView.Visible = false;
                            }
                            // On combined cards the configuration link is offered whether or not
                            // files exist.
                            lnkCreateConfig.Text = MessageResource.CreateNew + " " + ElementResource.Configuration;
                            lnkCreateConfig.Enabled = true;
                            lnkCreateConfig.Visible = true;

                            // The write-to-card link is shown only in this combined-card case of
                            // the switch.
                            lnkCreateUpdateCard.Visible = true;
                            lnkCreateUpdateCard.Enabled = true;
                            groupBoxCardInfo1.Visible = true;
                            groupBoxCardInfo1.Text = ControlResource.PCCardOpterations_SettingsAndProgramsFolder;
                            break;

                        // CONFIG_ONLY shares the SmartSet layout. Only cardSubType chooses between
                        // the configuration label and the Intelliset label.
                        case enum_CardType.CONFIG_ONLY:
                        case enum_CardType.SMARTSET_ONLY:
                            if (deviceInfo.cardSubType == enum_SmartSetSubType.CONFIGURATION)
                            {
                                lblCardType.Text = ElementResource.Configuration;
                            }
                            else
                            {
                                lblCardType.Text = ElementResource.Intelliset;
                            }

                            lnkWriteMicrProgram.Text = MessageResource.CreateNew + " " + ElementResource.Intelliset;
                            lnkWriteMicrProgram.Visible = true;
                            lnkWriteMicrProgram.Enabled = true;

                            // lnkCreateMaint is a form field, not a control looked up in this
                            // page.
                            lnkCreateMaint.Visible = true;
                            lblNoOfExtractsions.Visible = false;

                            if (lstSetFiles.Count > 0)
                            {
                                lnkCreate.Text = MessageResource.Edit + " " + ElementResource.Intelliset;
                                lnkCreate.Enabled = true;
                                lnkCreate.Visible = true;

                                lnkEraseCard.Enabled = true;
                                lnkEraseCard.Visible = true;

                                lnkView.Text = ElementResource.ViewIntellisetFile;
                                lnkView.Visible = true;
                                lnkView.Enabled = true;
                            }
                            else
                            {
                                lnkCreate.Visible = false;
                                lnkView.Visible = false;
                            }
                            lnkCreateConfig.Text = MessageResource.CreateNew + " " + ElementResource.Configuration;
                            lnkCreateConfig.Enabled = true;
                            lnkCreateConfig.Visible = true;

                            groupBoxCardInfo1.Visible = true;
                            groupBoxCardInfo1.Text = ControlResource.OfflineStorageDevice_grbSettingsFolder;
                            break;

                        case enum_CardType.MAINTENANCE:
                            lblCardType.Text = ElementResource.MaintenanceCard;

                            lnkWriteMicrProgram.Visible = true;
                            lnkWriteMicrProgram.Enabled = true;
                            lnkWriteMicrProgram.Text = MessageResource.CreateNew + " " + ElementResource.Maintenance;
                            lblNoOfExtractsions.Visible = false;

                            // Unlike the other cases, the maintenance text and enabling are set
                            // whether or not files exist. Only visibility depends on the file
                            // count.
                            lnkCreate.Text = MessageResource.Edit + " " + ElementResource.Maintenance;
                            lnkCreate.Enabled = true;

                            lnkView.Text = ElementResource.ViewIntellisetFile;
                            lnkView.Enabled = true;

                            // Stacks the links at x=56 in 25-pixel rows (93, 118, 143) and puts
                            // the edit link beside the write link at 245,143. lnkCreateIntelliSet
                            // and this.lnkCreateConfig are form fields; the local lnkCreateConfig
                            // shadows the field of that name.
                            lnkCreateIntelliSet.Location = new Point(56, 93);
                            this.lnkCreateConfig.Location = new Point(56, 118);
                            lnkWriteMicrProgram.Location = new Point(56, 143);
                            lnkCreate.Location = new Point(245, 143);

                            this.lnkCreateConfig.Visible = true;
                            lnkCreateIntelliSet.Visible = true;
                            if (lstSetFiles.Count > 0)
                            {
                                lnkCreate.Visible = true;
                                lnkView.Visible = true;
                            }
                            else
                            {
                                lnkCreate.Visible = false;
                                lnkView.Visible = false;
                            }

                            groupBoxCardInfo1.Visible = true;
                            groupBoxCardInfo1.Text = ControlResource.OfflineStorageDevice_grbSettingsFolder;
                            break;

                        case enum_CardType.EXTRACTION:
                            lblCardType.Text = ElementResource.DownloadCard;
                            // The write-program link is reused as Download, and further down the
                            // configuration link is reused as Erase.
                            lnkWriteMicrProgram.Text = ElementResource.Download;
                            lnkWriteMicrProgram.Enabled = true;
                            lnkWriteMicrProgram.Visible = true;
                            // The extraction count label is shown only for this card type; every
                            // other case hides it.
                            lblNoOfExtractsions.Visible = true;

                            lnkCreateConfig.Text = ElementResource.Erase;
                            lnkCreateConfig.Enabled = true;
                            lnkCreateConfig.Visible = true;
                            lstShowInfo.Visible = true;

                            // With fewer than one extraction recorded, Download and Erase are both
                            // disabled. For example, a count of 0 leaves only the labels and the
                            // list box active.
                            if (deviceInfo != null && deviceInfo.advanceNumberOfExtractions < 1)
                            {
                                lnkWriteMicrProgram.Enabled = false;
                                lnkCreateConfig.Enabled = false;
                            }

                            // Bold font and a left position for the extraction summary.
                            // EnablingUIControls reverts both on its next run for this page.
                            lstShowInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lstShowInfo.Location = new Point(56, 49);
                            
                            // The card number in the label is 0 unless the device is PCMCIA, in
                            // which case it is 7. For example, 3 extractions on a PCMCIA card give
                            // "3 Downloads on 7 unit Card", with each word after a number taken
                            // from MessageResource.
                            int card = 0;
                            if (deviceInfo.deviceType == enum_OfflineDevice.PCMCIA)
                            {
                                card = 7;
                            }
                            
                            lstShowInfo.Size = new Size(300, 39);
                            lblNoOfExtractsions.Text = deviceInfo.advanceNumberOfExtractions + " "
                                                    + MessageResource.Downloads + " " + MessageResource.on + " " + card + " "
                                                    + MessageResource.unit + " " + MessageResource.Card;

                            // The download screen opens by itself only when extractions exist and
                            // LoadDownloadUI is set. Clearing the flag first keeps later reads of
                            // the card from reopening the screen until something sets the flag
                            // again.
                            if (deviceInfo != null && deviceInfo.advanceNumberOfExtractions > 0 && LoadDownloadUI)
                            {
                                LoadDownloadUI = false;
                                // A card's extractions are in the lists that ParseExtractionFile fills.
                                LoadPCCardDownloadScreen(deviceInfo, true);
                            }

                            // The folder box is hidden for extraction cards. Its caption is still
                            // set, from a literal rather than a resource.
                            groupBoxCardInfo1.Visible = false;
                            groupBoxCardInfo1.Text = "Data Downloads Folder";

                            break;
                            
                        case enum_CardType.PROGRAM_ONLY:
                            lblCardType.Text = ElementResource.ProgramCard;
                            lblSoftwareVersion.Visible = true;
                            lblAdvanceSoftVersion.Visible = true;
                            lblAdvanceSoftVersion.Text = deviceInfo.advanceSoftwareVersion.Trim();
                            lnkWriteMicrProgram.Text = ElementResource.AddMicroSoftware;
                            lnkWriteMicrProgram.Enabled = true;
                            lnkWriteMicrProgram.Visible = true;

                            lblNoOfExtractsions.Visible = false;

                            // Program cards hide the disk space label but keep the write link,
                            // relabelled for adding micro software.
                            lblDiskSpaceRemaining.Visible = false;

                            groupBoxCardInfo1.Visible = true;
                            groupBoxCardInfo1.Text = ControlResource.PCCardOpterations_ProgramsFolder;
                            break;
                        // Option cards list their details in lstShowInfo. For example, maxInstalls
                        // 5 and clicksRemaining 2 give the option type followed by the Option
                        // text, then "5 Click Card, 2 Remaining" in resource text. This case keeps
                        // the list box's current size.
                        case enum_CardType.PC_OPTION:
                            lblCardType.Text = ElementResource.OptionCard;
                            lstShowInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lstShowInfo.Location = new Point(56, 49);
                            lstShowInfo.Items.Add(deviceInfo.optionType + " " + MessageResource.Option + " :");
                            lstShowInfo.Items.Add(deviceInfo.maxInstalls + " " + MessageResource.Click + " " + MessageResource.Card + ", " + deviceInfo.clicksRemaining + " " + MessageResource.Remaining);
                            lblNoOfExtractsions.Visible = false;
                            break;
                        // Unlimited uninstall cards show one line and no click counts.
                        case enum_CardType.PC_UNLIMITED_OPTION_UNINSTALL:
                            lblCardType.Text = ElementResource.OptionCard;
                            lstShowInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lstShowInfo.Location = new Point(56, 49);
                            lstShowInfo.Size = new Size(300, 39);
                            lstShowInfo.Items.Add(MessageResource.Uninstall + " " + deviceInfo.optionType + " " + MessageResource.Option + " : " + MessageResource.Unlimited);
                            lblNoOfExtractsions.Visible = false;
                            break;
                        // Shows the same details as PC_OPTION, with the Uninstall text in front of
                        // the option type.
                        case enum_CardType.PC_OPTION_UNINSTALL:
                            lblCardType.Text = ElementResource.OptionCard;
                            lstShowInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lstShowInfo.Location = new Point(56, 49);
                            lstShowInfo.Size = new Size(300, 39);
                            lstShowInfo.Items.Add(MessageResource.Uninstall + " " + deviceInfo.optionType + " " + MessageResource.Option + ":");
                            lstShowInfo.Items.Add(deviceInfo.maxInstalls + " " + MessageResource.Click + MessageResource.Card + " " + deviceInfo.clicksRemaining + " " + MessageResource.Remaining);
                            lblNoOfExtractsions.Visible = false;
                            break;
                        case enum_CardType.PC_UNLIMITED_OPTION_FOR_MFG:
                            lblCardType.Text = ElementResource.OptionCard;
                            lstShowInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lstShowInfo.Location = new Point(56, 49);
                            lstShowInfo.Size = new Size(300, 39);
                            lstShowInfo.Items.Add(deviceInfo.optionType + " " + MessageResource.Option + ": " + MessageResource.Unlimited);
                            lblNoOfExtractsions.Visible = false;
                            break;
                        // Unformatted cards get only the card label. The links keep the state they
                        // had from the earlier steps.
                        case enum_CardType.UNFORMATTED:
                            lblCardType.Text = ElementResource.UnformattedCard;
                            lblDiskSpaceRemaining.Visible = false;
                            lblNoOfExtractsions.Visible = false;
                            break;
                        // An unrecognised type blanks the card label with a single space and hides
                        // the folder box.
                        default:
                            lblCardType.Text = " ";
                            lblDiskSpaceRemaining.Visible = false;
                            lblNoOfExtractsions.Visible = false;
                            groupBoxCardInfo1.Visible = false;
                            break;
                    }

                    // File names are listed only while the PCMCIA Intelliset size flag is false.
                    // They go after any option lines the switch added.
                    if (Renritia.DataLink.PCMIADevice.IsIntellisetSizeMore32K == false)
                    {
                        for (int nIndex = 0; nIndex < lstSetFiles.Count; nIndex++)
                        {
                            string str = lstSetFiles[nIndex];
                            lstShowInfo.Items.Add(str);
                        }
                    }
                    // Marks the read as finished: hides the progress bar, stops its marquee and
                    // clears the count label.
                    devReadStatus.Visible = false;
                    devReadStatus.MarqueeAnimationSpeed = 0;
                    devCount.Text = string.Empty;
                }
                catch (Exception ex)
                {
                    ZenithExceptionHandler.LogExceptions(ex);
                }
            }

            /// <summary>
            /// This event will trigger when we have to check that whether PC Card is inserted or  not  
            /// </summary>        
            private void PCCardChangeEventTrigger()
            {
                // The thread is created, then the timer starts, then the thread starts, so the
                // timer is already running when the scan begins. Each call replaces
                // thrdToChkPCCard and tmrTimer with new instances.
                try
                {
                    thrdToChkPCCard = new System.Threading.Thread(new System.Threading.ThreadStart(ScanPCCardSlot));
                    StartTimer();
                    thrdToChkPCCard.Start();
                }
                catch (Exception ex)
                {
                    ZenithExceptionHandler.LogExceptions(ex);
                }
            }

            /// <summary>
            /// Creates a new one-second System.Timers.Timer wired to OnTimerElapsed. With no
            /// SynchronizingObject set, Elapsed is raised on a thread-pool thread, not the UI
            /// thread.
            /// </summary>
            private void StartTimer()
            {
                try
                {
                    this.tmrTimer = new System.Timers.Timer();
                    this.tmrTimer.Interval = 1000.0;
                    this.tmrTimer.Elapsed += new ElapsedEventHandler(OnTimerElapsed);
                    tmrTimer.Start();
                }
                catch (Exception ex)
                {
                    ZenithExceptionHandler.LogExceptions(ex);
                }
            } 
            
            /// <summary>
            /// seperated functionality from Thread Event Trigger to handle multi threading.
            /// </summary>
            void ScanPCCardSlot()
            {
                try
                {
                    // checkForPCCard acts as a one-shot request. The scan body runs only when the
                    // flag is set, and the flag is cleared afterwards whether or not a device
                    // count was taken.
                    if (checkForPCCard == true)
                    {
                        // Value used when no device count is taken, because the access flag is
                        // already set. A refresh then happens only if nPCMCIACount exceeds this
                        // value.
                        int noOfCard = 10;
                        // Scans only when no read/write is in progress or when the PC card write
                        // thread has finished.
                        if (UIManager.ReadWriteFlag == false || isPCCardWriteThreadCompleted == true)
                        {
                            // The access flag is raised around GetPCMIADevicesConnected and
                            // lowered afterwards, including in the catch, so a failed query does
                            // not leave it set.
                            if (isThrdToChkPCCardAccessingDev == false)
                            {
                                isThrdToChkPCCardAccessingDev = true;
                                noOfCard = OfflineDA.GetPCMIADevicesConnected();
                            }

                            // A refresh runs when fewer cards are connected than nPCMCIACount; for
                            // example, 2 known and 1 found. isRefreshFromThread is true only for
                            // the duration of that call.
                            if (noOfCard < nPCMCIACount)
                            {
                                isRefreshFromThread = true;
                                // Called directly on this worker thread, with null sender and null
                                // args.
                                OnRefreshButtonClick(null, null);
                                isRefreshFromThread = false;
                            }
                            isThrdToChkPCCardAccessingDev = false;
                        }
                        checkForPCCard = false;
                    }
                }
                catch (Exception ex)
                {
                    isThrdToChkPCCardAccessingDev = false;
                    ZenithExceptionHandler.LogExceptions(ex);
                }
            }

            /// <summary>
            /// To Get Advance USB  tab page 
            /// </summary>
            /// <returns>return the tabPage object</returns>
            private TabStripPage GetAdvanceUSBTabPage()
            {
			    // Returns null unless the selected device page holds a child named tabStrip2 whose
			    // selected page key is ADVANCE. The page returned is that selected inner page,
			    // looked up again by its key.
			    TabStripPage pplTabPage = null;
                //If the device is USB, get the appropriate page.
                ActiproSoftware.UIStudio.TabStrip.TabStrip pplTabs = tabStrip1.SelectedPage.Controls["tabStrip2"] as ActiproSoftware.UIStudio.TabStrip.TabStrip;
                if ((pplTabs != null) && (pplTabs.SelectedPage.Key == "ADVANCE"))
                {
                    pplTabPage = pplTabs.Pages[pplTabs.SelectedPage.Key];
                }
			    return pplTabPage;
            }

            /// <summary>
            /// To Disable All controls on Offline Card Operations screen for UnFormatted CardType 
            /// </summary>
            private void DisablingUIControls()
            {
                try
                {
                    // Reads the device from the selected page's Tag. PCMCIA pages are reached by
                    // child index; USB pages are reached through GetAdvanceUSBTabPage and control
                    // names.
                    TabStripPage pplTabPage = tabStrip1.SelectedPage;
                    DeviceInfo deviceInfo = pplTabPage.Tag as DeviceInfo;
                    if (deviceInfo.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        // Same index paths that UpdateReadStatus uses for the folder box and the
                        // edit group.
                        GroupBox grpInformationDetails = pplTabPage.Controls[0].Controls[2].Controls[0] as GroupBox;
                        GroupBox grpboxProgramDeviceEditProg = pplTabPage.Controls[0].Controls[2].Controls[1] as GroupBox;
                        Button btnRefreshCurrDevice = pplTabPage.Controls[0].Controls[1].Controls["btnRefreshCurrDevice"] as Button;

                        lblDownloads.Visible = false;

                        // The Details Panel refresh button is disabled and also switches to its
                        // disabled image.
                        btnRefreshCurrDevice.Enabled = false; // refresh button in Details Panel
                        btnRefreshCurrDevice.BackgroundImage = Resources.RefreshDisable;
                        grpboxPCCardOperations.Enabled = false;
                        grpboxProgramDeviceEditProg.Enabled = false;
                        grpInformationDetails.Enabled = false;
                        btnRefresh.Enabled = false;

                        /* By setting below property to false for UnFormatted cards screen alert 
                        causing unneccessary exceptions */
                        btnClose.Enabled = false;
                    }
                    else if (deviceInfo.deviceType == enum_OfflineDevice.USB)
                    {
                        // For USB, the controls sit in the ADVANCE inner tab. If that tab is not
                        // selected, nothing is disabled.
                        pplTabPage = GetAdvanceUSBTabPage();

                        if (pplTabPage != null)
                        {
                            // USB controls are found by designer name under tableLayoutPanel5. If
                            // a name changes, the as cast returns null.
                            GroupBox grpInformationDetails = pplTabPage.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"] as GroupBox;
                            GroupBox grpboxProgramDeviceEditProg = pplTabPage.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"] as GroupBox;
                            Button btnRefreshCurrDevice = pplTabPage.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxCardInfo"].Controls["btnRefreshCurrDevice"] as Button;

                            if (lblDownloads != null)
                            {
                                lblDownloads.Visible = false;
                            }

                            btnRefreshCurrDevice.Enabled = false; // refresh button in Details Panel
                            btnRefreshCurrDevice.BackgroundImage = Resources.RefreshDisable;
                            grpboxPCCardOperations.Enabled = false;
                            grpboxProgramDeviceEditProg.Enabled = false;
                            grpInformationDetails.Enabled = false;
                            btnRefresh.Enabled = false;

                            /* By setting below property to false for UnFormatted cards screen alert 
                            causing unneccessary exceptions */
                            btnClose.Enabled = false;
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    ZenithExceptionHandler.LogExceptions(ex);
                }
            }


            /// <summary>
            /// To Enable All controls on Offline Card Operations screen for Other types of CardType
            /// </summary>
            private void EnablingUIControls()
            {
                try
                {
                    // Nothing changes when the selected page's Tag is not a DeviceInfo.
                    TabStripPage pplTabPage = tabStrip1.SelectedPage;
                    DeviceInfo deviceInfo = pplTabPage.Tag as DeviceInfo;

                    if (deviceInfo != null)
                    {
                        if (deviceInfo.deviceType == enum_OfflineDevice.PCMCIA)
                        {
                            GroupBox grpInformationDetails = pplTabPage.Controls[0].Controls[2].Controls[0] as GroupBox;
                            GroupBox grpboxProgramDeviceEditProg = pplTabPage.Controls[0].Controls[2].Controls[1] as GroupBox;
                            Button btnRefreshCurrDevice = pplTabPage.Controls[0].Controls[1].Controls["btnRefreshCurrDevice"] as Button;

                            ListBox lstShowInfo = pplTabPage.Controls[0].Controls[2].Controls[1].Controls[2] as ListBox;
                            // Same slot that UpdateReadStatus treats as the disk space label.
                            Label lblNumber = pplTabPage.Controls[0].Controls[2].Controls[1].Controls[3] as Label;

                            lblDownloads.Visible = true;
                            grpboxPCCardOperations.Enabled = true;
                            grpboxProgramDeviceEditProg.Enabled = true;
                            grpInformationDetails.Enabled = true;
                            btnRefreshCurrDevice.Enabled = true;      // refresh enabling in Detais Panel
                            btnRefreshCurrDevice.BackgroundImage = Resources.RefreshEnable;
                            btnRefresh.Enabled = true;
							// Resets the main refresh button's caption to the scan-for-device
							// text.
							SetBtnRefresnTxt(ControlResource.OfflineStorageDevice_btnScanForDevice);
                            btnClose.Enabled = true;

                            lblNumber.Visible = true;

                            // The regular font and the 155,49 position undo the bold font and the
                            // 56,49 position that some card-type cases in UpdateReadStatus apply.
                            lstShowInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                            lstShowInfo.Size = new Size(300, 39);
                            lstShowInfo.Location = new Point(155, 49);


                        }
                        else if (deviceInfo.deviceType == enum_OfflineDevice.USB && IsAdvanceUSB(deviceInfo))
                        {
                            // Advance USB pages are looked up by name. Unlike
                            // GetAdvanceUSBTabPage, this takes the ADVANCE page from Pages whether
                            // or not it is selected, and each control it finds is null-checked
                            // before use.
                            ActiproSoftware.UIStudio.TabStrip.TabStrip tabStrip2 = pplTabPage.Controls["tabStrip2"] as ActiproSoftware.UIStudio.TabStrip.TabStrip;

                            if (tabStrip2 != null)
                            {
                                ActiproSoftware.UIStudio.TabStrip.TabStripPage advanceTabPage = tabStrip2.Pages["ADVANCE"];

                                if (advanceTabPage != null)
                                {
                                    GroupBox grpInformationDetails = advanceTabPage.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"] as GroupBox;
                                    GroupBox grpboxProgramDeviceEditProg = advanceTabPage.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"] as GroupBox;
                                    Button btnRefreshCurrDevice = advanceTabPage.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxCardInfo"].Controls["btnRefreshCurrDevice"] as Button;

                                    ListBox lstShowInfo = advanceTabPage.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lstFiles"] as ListBox;
                                    Label lblFileName = advanceTabPage.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lblFileName"] as Label;

                                    if (lblDownloads != null)
                                    {
                                        lblDownloads.Visible = true;
                                    }

                                    grpboxPCCardOperations.Enabled = true;
                                    if (grpboxProgramDeviceEditProg != null)
                                    {
                                        grpboxProgramDeviceEditProg.Enabled = true;
                                    }

                                    if (grpInformationDetails != null)
                                    {
                                        grpInformationDetails.Enabled = true;
                                    }

                                    if (btnRefreshCurrDevice != null)
                                    {
                                        btnRefreshCurrDevice.Enabled = true;      // refresh enabling in Detais Panel
                                        btnRefreshCurrDevice.BackgroundImage = Resources.RefreshEnable;
                                    }

                                    btnRefresh.Enabled = true;
                                    SetBtnRefresnTxt(ControlResource.OfflineStorageDevice_btnScanForDevice);
                                    btnClose.Enabled = true;

                                    if (lblFileName != null)
                                    {
                                        lblFileName.Visible = true;
                                    }

                                    if (lstShowInfo != null)
                                    {
                                        lstShowInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                                        lstShowInfo.Size = new Size(300, 39);
                                        lstShowInfo.Location = new Point(155, 49);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ZenithExceptionHandler.LogExceptions(ex);
                }
            }


            /// <summary>
            /// To Write the Micro Program into SmartCard
            /// </summary>
            /// <value></value>
            private bool AddMicroProgramToCard()
            {
                // Write protection is checked before any page or file work. The user is warned and
                // the method returns false without opening the dialog.
                if (Utilities.glblnIsWriteProtected == true)
                {
                    MessageBox.Show(MessageResource.OperationCanNotPCCardIsWriteProtected,
                    ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                bool isOperationSuc = false;
                Cursor rstcursor = Cursor.Current;
                try
                {
                    // Default page for the PCMCIA path. For an advance USB device it is replaced
                    // by the ADVANCE inner page when that page is selected.
                    TabStripPage pplTabPage = tabStrip1.Pages[tabStrip1.SelectedPage.Key];

                    Button btnWriteCard = null;
                    
                    DeviceInfo deviceInfo = pplTabPage.Tag as DeviceInfo;
                    if (IsAdvanceUSB(deviceInfo))
                    {
                        //If the device is USB, get the appropriate page.
                        ActiproSoftware.UIStudio.TabStrip.TabStrip pplTabs = tabStrip1.SelectedPage.Controls["tabStrip2"] as ActiproSoftware.UIStudio.TabStrip.TabStrip;
                        // btnWriteCard is assigned on this path only when tabStrip2 exists and
                        // ADVANCE is the selected inner page.
                        if ((pplTabs != null) && (pplTabs.SelectedPage.Key == "ADVANCE"))
                        {
                            pplTabPage = pplTabs.Pages["ADVANCE"];
                            GroupBox grpInformationDetails = pplTabPage.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"] as GroupBox;
                            GroupBox grpboxProgramDeviceEditProg = pplTabPage.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"] as GroupBox;

                            btnWriteCard = pplTabPage.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"].Controls["btnWriteToCard"] as Button;
                        }
                    }
                    else
                    {
                        // PCMCIA layout: the write button is child 0 of the folder box, as in
                        // UpdateReadStatus.
                        GroupBox groupBoxInfo1 = pplTabPage.Controls[0].Controls[2].Controls[0] as GroupBox;
                        GroupBox grpBoxEditPrg1 = pplTabPage.Controls[0].Controls[2].Controls[1] as GroupBox;
                        btnWriteCard = pplTabPage.Controls[0].Controls[2].Controls[0].Controls[0] as Button;
                    }                    
                    OpenFileDialog fdbexPath = new OpenFileDialog();
                    fdbexPath.Filter = "Bex files (*.bex)|*.bex";

                    // The dialog opens at the last remembered .bex location when there is one,
                    // otherwise in AppBEXFolder.
                    if (string.IsNullOrEmpty(Utilities.bexFilePath))
                    {
                        fdbexPath.InitialDirectory = AppBEXFolder;
                    }
                    else
                    {
                        fdbexPath.InitialDirectory = Utilities.bexFilePath;
                    }
                    // RestoreDirectory puts the process's current directory back to its earlier
                    // value once the dialog closes.
                    fdbexPath.RestoreDirectory = true;
                    fdbexPath.Title = MessageResource.Open;

                    // Cancelling the dialog writes nothing and returns false.
                    if (fdbexPath.ShowDialog() == DialogResult.OK)
                    {
                        string strBexfileName = fdbexPath.FileName;
                        // Remembers the chosen file's full name for the next dialog and also
                        // stores it in the write button's Tag.
                        Utilities.bexFilePath = fdbexPath.FileName;
                        btnWriteCard.Tag = strBexfileName;
                        // The wait cursor covers the status message and the write. It is set back
                        // to the arrow only when WriteFile returns normally.
                        Cursor.Current = Cursors.WaitCursor;
                        ShowStatus(pplTabPage, MessageResource.WritingMicroProgram);
                        WriteFile(strBexfileName, null);
                        // Success means only that WriteFile returned without throwing. Any
                        // exception goes to HandleException and leaves the result false.
                        isOperationSuc = true;
                        Cursor.Current = Cursors.Arrow;
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
                finally
                {
                    // The exit trace is written on every path, including after an exception.
                    AuditHandler.Trace("Exit: AddMicroProgramToCard");
                }

                return isOperationSuc;
            }
            
            /// <summary>
            /// To Initialize  Device Info structure object 
            /// </summary>
            /// <param name="deviceInfo">Object of DeviceInfo struct</param>
            private void InitializingDeviceInfo(DeviceInfo deviceInfo)
            {
                try
                {
                    // cardType and deviceType are left unchanged. Only the read results are reset,
                    // and the subtype falls back to CONFIGURATION.
                    deviceInfo.cardSubType = enum_SmartSetSubType.CONFIGURATION;
                    deviceInfo.softwareVersion = string.Empty;
                    deviceInfo.numberOfExtractions = 0;
                    deviceInfo.advanceSoftwareVersion = string.Empty;
                    deviceInfo.advanceNumberOfExtractions = 0;
                    deviceInfo.clicksRemaining = 0;
                    deviceInfo.maxInstalls = 0;
                    deviceInfo.optionType = string.Empty;
                    // Clears the existing list in place, so any reference to it, such as the list
                    // UpdateReadStatus displays, becomes empty too. A null list stays null.
                    if (deviceInfo.fileNames != null)
                    {
                        deviceInfo.fileNames.Clear();
                    }
                    deviceInfo.TotalSpace = string.Empty;
                    deviceInfo.FreeSpace = string.Empty;

                    if (tabStrip1.SelectedPage != null)
                    {
                        // The write button is disabled only when a device page is selected and
                        // GetWriteButtonControl returns a button.
                        Button isEnabledButton = GetWriteButtonControl();

                        if (isEnabledButton != null)
                        {
                            isEnabledButton.Enabled = false;
                        }
                    }


                }
                catch (Exception ex)
                {
                    ZenithExceptionHandler.LogExceptions(ex);
                }
            }

        #endregion
    }
}
