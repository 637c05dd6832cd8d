/*
 * Handles a change of model number on the pre-inspection form. It takes the chosen model from
 * modelforCAN, maps the display names "16 Configs" and "32 Configs" to provider keys, and looks up
 * a provider in the "SettingsStrategy" configuration section to set currentModelType. When
 * selectionModelHandle is set, it saves the grid, stores the previous tab and reloads the
 * Intellisets, then records the model as the live or offline model. Driver, configuration,
 * communication and unknown-model exceptions go to their own handlers, and the finally block
 * restores the cursor and completes progress.
 */
using System;
using System.Configuration;
using System.IO;
using System.Media;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Communication;
using Renritia.ControlLibrary;
using Renritia.DataAccess;
using Renritia.DataLink;
using Renritia.Driver;
using Renritia.Document;
using Renritia.Framework;

namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {

        #region event

        /// <summary>
        /// Invokes when user change the model number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModelNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no model object the handler leaves every flag untouched and writes no audit
            // trace.
            if(modelforCAN == null)
            {
                return;
            }
            // This is reset before the trace, so it happens even when a later step returns early.
            isREMOVEMOISTURE = false;
            Renritia.Common.AuditHandler.Trace("Enter: cbModelNumber_SelectedIndexChanged");
            ProviderSettings provider = null;
            ControllerManagerSectionHandler config = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
            // Only a non-empty model string resets the Intelliset parameter flags and picks a
            // model type.
            if (modelforCAN != null && !string.IsNullOrEmpty(modelforCAN.ToString()))
            {
                this.stdIntellesetSSParamValue = "";
                this.isstdIntellesetSSParamCheckforAllInt = false;
                this.isSSParamValueChanged = false;
                this.isUsedInAllIntellesetValue = false;
                this.isUsedInAllIntellesetChanged = false;

                this.txtSettingsFileName.Text = string.Empty;
                // Asterisks become 'N', so a value such as "AB*1" becomes "ABN1". The global
                // SelModelNumber keeps this form without the "Standard" mapping below.
                selectedModelNumber = modelforCAN.ToString().Replace('*', 'N'); 
                Renritia.Common.Utilities.SelModelNumber = (modelforCAN).ToString().Replace('*', 'N');
                // The provider key differs from the display text, so "16 Configs" is looked up as
                // "Standard 16".
                if (selectedModelNumber == "16 Configs")
                {
                    selectedModelNumber = "Standard 16";
                }
                if (selectedModelNumber == "32 Configs")
                {
                    selectedModelNumber = "Standard 32";
                }
                provider = config.Providers[selectedModelNumber];
                // If no provider matches, or its type names none of the three strategies,
                // currentModelType keeps the value from the previous selection.
                if (provider != null)
                {
                    if (provider.Type == "Renritia.DataLink.AdvancedSettingsStrategy")
                    {
                        currentModelType = enum_MessageType.ADVANCED;
                    }
                    else if (provider.Type == "Renritia.DataLink.ZenithSettingsStrategy")
                    {
                        currentModelType = enum_MessageType.ZENITH;
                    }
                    else if (provider.Type == "Renritia.DataLink.SummitSettingsStratergy")
                    {
                        currentModelType = enum_MessageType.SUMMIT;
                    }
                }
            }
            // When a file is being edited, the handler stops after the model type is resolved.
            // This return is outside the try, so no exit trace is written.
            if (UIManager.FromEditFileBtnClick)
                return;
            // The Intelliset control is disabled during the reload and is enabled again only once
            // the model has been recorded further down.
            if (intelliset != null)
                intelliset.Enabled = false;
            try
            {
                // On the first change selectionModelHandle is false, so the save and reload are
                // skipped; it is set to true further down, so later changes take this full path.
                if (selectionModelHandle)
                {
                    if (!Renritia.Common.Utilities.glIsConvertingModel)
                    {
                        // The grid is not saved while a model conversion is running.
                        IsSaveDataGrid(false);
                    }

                    // After a failed save the flag is cleared, so the next change skips the save
                    // and reload too. The return still runs the finally block.
                    if (hasErrors)
                    {
                        selectionModelHandle = false;
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;

                    SavePrevTabInfo();

                    // A non-null sender means the control raised the event rather than code
                    // calling it directly with null, so default settings are flagged.
                    if (sender != null)
                    {
                        Renritia.Common.Utilities.glblnIsDefaultSettings = true;
                    }

                    // Cached element data is cleared so that IntellisetsLoad rebuilds it for the
                    // new model.
                    blnIsElementsSorted = false;
                    InitelementConfig = null;
                    InitelementFunc = null;

                    IntellisetsLoad();
                    isConvertIntelliset = false;

                    selectedModelNumber = modelforCAN.ToString().Replace('*', 'N');    
                    // number keeps the unmapped name, for example "16 Configs", while
                    // selectedModelNumber becomes "Standard 16".
                    number = selectedModelNumber;
                    if (selectedModelNumber == "16 Configs")
                    {
                        selectedModelNumber = "Standard 16";
                    }
                    if (selectedModelNumber == "32 Configs")
                    {
                        selectedModelNumber = "Standard 32";
                    }
                }

                selectionModelHandle = true;
                // The model name is recomputed here whether or not the block above ran.
                selectedModelNumber = modelforCAN.ToString().Replace('*', 'N');     

                if (selectedModelNumber == "16 Configs")
                {
                    selectedModelNumber = "Standard 16";
                }
                if (selectedModelNumber == "32 Configs")
                {
                    selectedModelNumber = "Standard 32";
                }
                // Pre-inspection records the live reefer model; every other setup mode records the
                // offline model.
                if (setupMode == Renritia.Common.Enumerations.EnumSetupModes.PREINSPECTIONCHECK)
                {
                    Renritia.Common.Members.CurrReeferLiveModel = selectedModelNumber;
                }
                else
                {
                    Renritia.Common.Members.CurrOfflineModelNo = selectedModelNumber;
                }
                if (intelliset != null)
                    intelliset.Enabled = true;

                if (!isBrowseClicked)//Added the condition for Browse button
                {
                    // When a current file is shown and the card configuration's tag names a .set
                    // file other than UIManager.DotSetFileName, the form falls back to the default
                    // configuration.
                    if ((!(string.IsNullOrEmpty(this.lblCurrentFile.Text.Replace(string.Format("{0}: ", ControlResource.CurrentFile), string.Empty)))) &&
                       (rbCardConfiguration.Tag != null && !string.IsNullOrEmpty(UIManager.DotSetFileName) &&
                        rbCardConfiguration.Tag.ToString() != UIManager.DotSetFileName)
                       )
                    {
                        // The handler is detached so that setting Checked does not run
                        // rbDefaultConfiguration_CheckedChanged; it is attached again right after.
                        this.rbDefaultConfiguration.CheckedChanged -= new EventHandler(this.rbDefaultConfiguration_CheckedChanged);
                        rbDefaultConfiguration.Checked = true;
                        this.rbDefaultConfiguration.CheckedChanged += new EventHandler(this.rbDefaultConfiguration_CheckedChanged);

                        this.txtSettingsFileName.Text = string.Empty;

                    }
                }
                Intelliset.strCopy = null;
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                HandleDriverException(ex);
            }
            catch (System.IO.FileNotFoundException ex)
            {
                HandleException(ex);
            }
            catch (NullReferenceException)
            {
                // A null reference counts as a lost connection only when no controller is active;
                // otherwise nothing is reported.
                if (ControllerAdapter.ActiveController == null)
                {
                    HandleComErrorException();
                }
            }
        
            catch (ConfigurationErrorsException cex)
            {
                HandleException(cex);
            }
            catch (ConnectionErrorException cex)
            {
                HandleException(cex);
            }
            catch (CommunicationErrorException cex)
            {
                // A message that contains CommunicationSuccessCode is handled as a communication
                // error rather than as a general exception.
                if (cex.Message.Contains(CommunicationSuccessCode))
                {
                    HandleComErrorException();
                }
                else
                {
                    HandleException(cex);
                }
            }
            catch (IncrementsNotFound iex)
            {
                HandleException(iex);
            }
            catch (UnknownModelNumber icmex)
            {
                // The controller is marked inactive before the message is shown with the
                // application name as its caption.
                isControllerActive = false;
                MessageBox.Show(icmex.Message, UIManager.TrimAppName((UIManager.AppName)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            
            catch (Exception ex)
            {
                HandleException(ex.Message);
            }
            finally
            {
                // This runs on every exit from the try, including the hasErrors return.
                Cursor.Current = Cursors.Arrow;
                ProgressComplete();
                Renritia.Common.AuditHandler.Trace("Exit: cbModelNumber_SelectedIndexChanged");
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
