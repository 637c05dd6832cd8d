using System;
using System.Collections;
using Renritia.Common;
using Renritia.Common.Resources;
using static Renritia.Common.Members;
using Renritia.DataLink;

namespace Renritia.UI
{
    /// <summary>
    /// Renritia Override
    /// </summary>
    public class RenritiaOverride : BaseMicroprocessorOverride
    {
        /// <summary>
        /// This is true only after StartOverride gets past the warning. EndOverride shows the
        /// closing message only in that case.
        /// </summary>
        private bool bShowEndOverrideMsg=false;

        /// <summary>
        /// This method will:
        /// prepare the outgoing message 
        /// prepare the receiving message
        /// process returned section
        /// </summary>
        /// <param name="secName">Section name for outgoing message</param>
        /// <returns>Section values</returns>
        public override Renritia.Common.ISection GetSectionInformation(Common.Enumerations.SectionName secName)
        {            
            // The requested section is read with ReadOverrideData and returned as the controller
            // gives it.
            return ControllerAdapter.ActiveController.GetInfo(secName, true, ZenithCommand.ReadOverrideData);
        }

        /// <summary>
        /// This method will:
        /// prepare the sending message
        /// then send it
        /// </summary>
        /// <param name="secMicrOverride">Section to be send</param>
        public override void SetSectionInformation(Renritia.Common.ISection secMicrOverride)
        {
            try
            {
                // Any exception from the write goes on to the caller, which reports it, so a write
                // that did not reach the controller is not taken as sent.
                ControllerAdapter.ActiveController.SetInfo(secMicrOverride, ZenithCommand.WriteOverrideData);
            }
            catch (System.Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// Start override mode, display warning message to user
        /// </summary>
        /// <returns>Boolean to determine message value</returns>
        public override bool StartOverride()
        {
            bool returnVal = false;
            if (System.Windows.Forms.MessageBox.Show(MessageResource.WarningForStdControllerShutdown,
                                  MessageResource.MicroprocessorOverride,
                                  System.Windows.Forms.MessageBoxButtons.OK,
                                  System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.OK)
            {
                // When the warning is not accepted, nothing is read from or written to the
                // controller.
                return false;
            }

            try
            {
                #region Check driver STD mode
                //Condition if Driver in STD mode Set INDR write Value ‘123’ else do nothing

                bShowEndOverrideMsg = true;

                //Read Microprocessor Override Commands
                Renritia.Common.ISection secMicrOverrideCommands = Renritia.Common.SectionReader.GetSection(Common.Enumerations.SectionName.MicroprocessorOverrideCommands, ModelNumber, false);

                // Each element of the returned status section is checked. If the section is empty,
                // the loop never runs and the method returns false.
                Renritia.Common.ISection secMicrOverrideStatusReturned = ControllerAdapter.ActiveController.GetInfo(Common.Enumerations.SectionName.MicroprocessorOverrideStatus, true, ZenithCommand.Read);
                //foreach section returned
                foreach (ISectionElement updatedElement in secMicrOverrideStatusReturned.GetSectionElements())
                {
                    // Only exactly "0" triggers the access write "123". Every such element sends
                    // the write again, and any other value counts as already in override.
                    if (updatedElement.Value == "0")
                    {
                        //Update Outgoing message in Microprocessor Override Commands section Get section Element
                        ISectionElement programOverrideAccessCtrlWr = Renritia.Common.Utilities.GetSectionElement(secMicrOverrideCommands, "OverrideAccessControlWrite");

                        //Update Outgoing message in Microprocessor Override Commands section ‘Change the value of section element’ 'real command 123.
                        programOverrideAccessCtrlWr.Value = "123";

                        //Change it to an array list
                        ArrayList lstElem = new System.Collections.ArrayList();
                        lstElem.Add(programOverrideAccessCtrlWr);

                        Renritia.Common.Section secMicrOverrideCmdOutgoing = new Renritia.Common.Section();
                        secMicrOverrideCmdOutgoing.SetSectionElements(lstElem);
                        //Send new control code.
                        ControllerAdapter.ActiveController.SetInfo(secMicrOverrideCmdOutgoing, ZenithCommand.Write);
                        returnVal = true; //After writing to override state variable in driver
                    }
                    else
                    {
                        returnVal = true;  //After reading from override state mode, value is not zero
                    }
                }
                #endregion
                return returnVal;
            }
            catch (System.Exception)
            {
                // Any exception, including one from the write, gives false. bShowEndOverrideMsg
                // was already set, so EndOverride still shows its message.
                returnVal = false;
                return returnVal;
            }
        }

        /// <summary>
        /// Terminate Override Mode and release resources
        /// </summary>
        /// <returns>Boolean to determine message value</returns>
        public override bool EndOverride()
        {
            //Update Outgoing message in Microprocessor Override Commands section Get section Element
            Renritia.Common.ISection secMicrOverrideCommands = Renritia.Common.SectionReader.GetSection(Common.Enumerations.SectionName.MicroprocessorOverrideCommands, ModelNumber, false);
            // "0" is always written to the access control, even if StartOverride never ran or
            // returned false.
            ISectionElement programOverrideAccessCtrlWr = Renritia.Common.Utilities.GetSectionElement(secMicrOverrideCommands, "OverrideAccessControlWrite");

            //Update Outgoing message in Microprocessor Override Commands section ‘Change the value of section element’
            programOverrideAccessCtrlWr.Value = "0";

            //Change it to an array list
            ArrayList lstElem = new System.Collections.ArrayList();
            lstElem.Add(programOverrideAccessCtrlWr);

            Renritia.Common.Section secMicrOverrideCmdOutgoing = new Renritia.Common.Section();
            secMicrOverrideCmdOutgoing.SetSectionElements(lstElem);
          
            //Send new control code.
            ControllerAdapter.ActiveController.SetInfo(secMicrOverrideCmdOutgoing, ZenithCommand.Write);

            if (bShowEndOverrideMsg)
            {
                 System.Windows.Forms.MessageBox.Show(MessageResource.WarDeactivatingOverrideModeNowRestart,
                                      MessageResource.MicroprocessorOverride,
                                      System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Information);
            }
            // The flag is cleared so that a repeated EndOverride sends the write again without
            // showing the message again.
            bShowEndOverrideMsg = false;
            return true;
        }
    }
}
