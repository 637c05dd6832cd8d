using System;
using System.Collections;
using System.Timers;
using System.Threading;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;

namespace Renritia.UI
{
    /// <summary>
    /// Class contains microprocessor override mode logic activation, interactions 
    /// between the user interface and driver and closing of override mode.
    /// </summary>
    public class SummitOverride : BaseMicroprocessorOverride
    {
        #region Private Members
        /// <summary>
        /// To be use for Override Timer Activation
        /// </summary>
        private Thread thrd;
        /// <summary>
        /// Hold flag for SummitOverrideShutdownHold command
        /// </summary>
        private bool flagDLOverrideShutdownHold;
        /// <summary>
        /// To verify if there is value in the controls to be override
        /// </summary>
        private bool flagSendCommand;

        /// <summary>
        /// Static, so the flag is shared by every instance. EndOverride only stops the timer and
        /// worker and sends the restart while it is true.
        /// </summary>
        private static bool isFormActive;
        private System.Timers.Timer tmrTimer;
        private ISection tempSectionOverride;
        private ISection secMicrOverrideCommands;
        /// <summary>
        /// Array use to identify the change in the outputs
        /// </summary>
        System.Collections.BitArray readBitArray;
        /// <summary>
        /// Array use to set the bits sequence of the controls to be override
        /// </summary>
        System.Collections.BitArray writeBitArray = new BitArray(24);
        #endregion

        #region Construcion Logic

        /// <summary>
        /// Creates new instance of Timer
        /// </summary>
        private void StartTimer()
        {
            // Each tick, every 2000 ms on a thread-pool thread, only sets the hold flag.
            // DLHoldThreadStart reads the flag and sends the hold command.
            tmrTimer = new System.Timers.Timer();
            tmrTimer.Interval = 2000;
            tmrTimer.Elapsed += new ElapsedEventHandler(tmrTimer_Elapsed);
            tmrTimer.Start();
        }

        /// <summary>
        /// Sets holdflag to true, this is the timer event handler
        /// </summary>
        private void tmrTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // No controller call is made here, so the controller is only contacted from the worker
            // and UI threads.
            flagDLOverrideShutdownHold = true;
        }
        #endregion

        #region DriverCommands

        /// <summary>
        /// This method will:
        /// prepare the outgoing message 
        /// prepare the receiving message
        /// process returned section
        /// </summary>
        /// <param name="secName">Section name for outgoing message</param>
        /// <returns>Section values</returns>
        public override ISection GetSectionInformation(Enumerations.SectionName secName)
        {
            // Get first readcommand
            ISection section1 = (ISection)SectionReader.GetSection(Common.Enumerations.SectionName.ReadOverrideElementsCommand, ModelNumber, true);
            // Only the read-command element goes into a fresh section, so the controller returns
            // just that one value.
            ISectionElement elmRc = Renritia.Common.Utilities.GetSectionElement(section1, "OverrideElementsReadCommand");
            ArrayList lstElem = new System.Collections.ArrayList();
            lstElem.Add(elmRc);

            Section tmpSection = new Section();
            tmpSection.SetSectionElements(lstElem);
            Common.ISection section2 = ControllerAdapter.ActiveController.GetInfo(tmpSection, true);

            elmRc = Renritia.Common.Utilities.GetSectionElement(section2, "OverrideElementsReadCommand");

            // The controller's value must be a decimal integer string, or Int32.Parse throws.
            // GetBytes gives four bytes in machine order, so bit n of readBitArray is bit n%8 of
            // byte n/8. For example, 5 sets bits 0 and 2.
            Int32 intReadValue = Int32.Parse(elmRc.Value);
            Byte[] bytes = BitConverter.GetBytes(intReadValue);
            readBitArray = new BitArray(bytes);
            

            // sectionMicroProcessor,microprocessoroverrideoutputs
            Section secMicrOverrideOutputs = SectionReader.GetSection(Common.Enumerations.SectionName.MicroprocessorOverrideOutputs, ModelNumber, true);
            // readBitArray has to be filled first, because SetOverrideElementValue reads it for
            // each output.
            foreach (SectionElement element in secMicrOverrideOutputs.GetSectionElements())
            {
                element.Value = SetOverrideElementValue(element.ByteOffset, element.BitOffset);
                secMicrOverrideOutputs.UpdateSectionElement(element.Name, element.Value);
            }
            // This uses secMicrOverrideCommands, which is loaded only in StartOverride, so
            // StartOverride must have run first.
            DLOverrideAndShutdownForRead();
            return (ISection)secMicrOverrideOutputs;
        }

        /// <summary>
        /// This method will:
        /// prepare the sending message
        /// then send it
        /// </summary>
        /// <param name="secMicrOverride">Section to be send</param>
        public override void SetSectionInformation(ISection secMicrOverride)
        {
            //Save section to be send in a field, for use in thread
            tempSectionOverride = secMicrOverride;

            //This flag will signal thread to send new values
            flagSendCommand = true;
        }

        /// <summary>
        /// Start override mode, display warning message to user
        /// </summary>
        /// <returns>Boolean to determine message value</returns>
        public override bool StartOverride()
        {
            // Nothing is sent to the controller unless the warning returns OK.
            if (System.Windows.Forms.MessageBox.Show(MessageResource.WarningForStdControllerShutdown,
                                    MessageResource.MicroprocessorOverride,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.OK)
            {
                //Get MicroprocessorOverrideCommands section (section 44)
                secMicrOverrideCommands = (ISection)SectionReader.GetSection(Common.Enumerations.SectionName.MicroprocessorOverrideCommands, ModelNumber, true);
                // The commands section is loaded first because every DL* method reads its elements
                // from secMicrOverrideCommands.
                DLUpdateOverrideOutputs();
                isFormActive = true;

                // The timer must exist before the worker starts. DLHoldThreadStart calls
                // tmrTimer.Stop and Start without checking for null.
                StartTimer();

                // The worker runs DLHoldThreadStart until EndOverride aborts it.
                ThreadStart myThreadDelegate = new ThreadStart(DLHoldThreadStart);
                thrd = new Thread(myThreadDelegate);
                thrd.Start();
                
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method updates the DLUpdateOverrideOutputs thru the read and the subcommand
        /// </summary>
        /// <returns>Booleanvalue</returns>
        private bool DLUpdateOverrideOutputs()
        {
            //DLUpdateOverrideOutputs read
            ISectionElement sectionElement = Renritia.Common.Utilities.GetSectionElement(secMicrOverrideCommands, "UpdateOverrideOutputRead");
            ArrayList lstElem = new System.Collections.ArrayList();
            lstElem.Add(sectionElement);
            Section section = new Section();
            section.SetSectionElements(lstElem);
            // Only the read element of this pair is sent to the controller.
            ControllerAdapter.ActiveController.SetInfo(section);

            //DLUpdateOverrideOutputs subcommand
            sectionElement = Renritia.Common.Utilities.GetSectionElement(secMicrOverrideCommands, "UpdateOverrideOutputSubCommand");
            lstElem = new System.Collections.ArrayList();
            lstElem.Add(sectionElement);
            section = new Section();
            section.SetSectionElements(lstElem);
            return false;
        }

        /// <summary>
        /// This method updates the DLOverrideAndShutdownForRead thru the read and the subcommand
        /// </summary>
        /// <returns>Booleanvalue</returns>
        private bool DLOverrideAndShutdownForRead()
        {
            ISectionElement sectionElement = Renritia.Common.Utilities.GetSectionElement(secMicrOverrideCommands, "DLOverrideShutdownForRead");
            ArrayList lstElem = new System.Collections.ArrayList();
            lstElem.Add(sectionElement);
            Section section = new Section();
            section.SetSectionElements(lstElem);
            ControllerAdapter.ActiveController.SetInfo(section);
            
            return false;
        
        }

        /// <summary>
        /// This method updates the DLOverrideShutdownHold thru the read and the subcommand
        /// </summary>
        /// <returns>Booleanvalue</returns>
        private bool DLOverrideShutdownHold()
        {
            ISectionElement sectionElement = Renritia.Common.Utilities.GetSectionElement(secMicrOverrideCommands, "DLOverrideShutdownHold");
            ArrayList lstElem = new System.Collections.ArrayList();
            lstElem.Add(sectionElement);
            Section section = new Section();
            section.SetSectionElements(lstElem);
            ControllerAdapter.ActiveController.SetInfo(section);

            return false;
        }

        /// <summary>
        /// This method updates the DLOverrideRestart thru the read and the subcommand
        /// </summary>
        /// <returns>Booleanvalue</returns>
        private bool DLOverrideRestart()
        {
            ISectionElement sectionElement = Renritia.Common.Utilities.GetSectionElement(secMicrOverrideCommands, "CmdRestartOverride");
            // The restart element's Block is replaced with 69 only when that flag is set.
            // Otherwise the block read from the section is used.
            if (Renritia.Common.Utilities.glblnIsRhondaConnected)
            {
                sectionElement.Block = 69;
            }
            ArrayList lstElem = new System.Collections.ArrayList();
            lstElem.Add(sectionElement);
            Section section = new Section();
            section.SetSectionElements(lstElem);
            ControllerAdapter.ActiveController.SetInfo(section);

            return false;
        }

        /// <summary>
        /// Thread Function for Override functionality
        /// Thread Operations:
        /// 1 - Will send hold command if hold flag is true
        /// 2 - Will send set command if set flag is true, this will be base on user 
        /// values in the UI.
        /// </summary>
        public void DLHoldThreadStart()
        {
            // The loop has no exit condition. It ends only when EndOverride calls Thread.Abort.
            while (true)
            {
                //this bit sequence will enable the override mode to be stays active for a 
                //specific time and let the program plan the power usage.
                if (flagDLOverrideShutdownHold)
                {
                    tmrTimer.Stop();
                    flagDLOverrideShutdownHold = false; //reset the flag
                    Thread.Sleep(3000); //this sleep is necessary so at least this send will be written in the command log of the driver
                    
                    // The hold command goes out after the sleep, and the flag was already cleared
                    // before it.
                    DLOverrideShutdownHold();
                }
                if (flagSendCommand)
                {
                    tmrTimer.Stop();
                    flagSendCommand = false;
                    // The array is cleared first so bits from an earlier request do not carry into
                    // this one.
                    this.writeBitArray.SetAll(false); //clear the writeBitArray

                    //This for will set bit array values base on values send by user
                    foreach (SectionElement element in tempSectionOverride.GetSectionElements())
                    {
                        //Calculate the element bit offset
                        int bitOffset = 0;
                        // Only the exact string "1" sets a bit. "0", null or any other text leaves
                        // the bit clear.
                        if (element.Value == "1")
                        {
                            // For example, ByteOffset 2 and BitOffset 5 give bit 21. The result
                            // must be below 24, or BitArray.Set throws
                            // ArgumentOutOfRangeException.
                            bitOffset = (element.ByteOffset * 8) + element.BitOffset;
                            this.writeBitArray.Set(bitOffset, true);
                        }
                    }

                    //Update the value of the outgoing message
                    ISectionElement overrideElementsWriteCommand = Renritia.Common.Utilities.GetSectionElement(SectionReader.GetSection(Common.Enumerations.SectionName.WriteOverrideElementsCommand, ModelNumber, true), "OverrideElementsWriteCommand");
                    
                    // The packed word is sent as a decimal string. For example, bits 0 and 9 set
                    // give "513".
                    overrideElementsWriteCommand.Value = this.GetOverrideElementValue().ToString();

                    //fillup the outgoing message
                    ArrayList lstElem = new System.Collections.ArrayList();
                    lstElem.Add(overrideElementsWriteCommand);
                    Section section = new Section();                    
                    Thread.Sleep(2000);
                    section.SetSectionElements(lstElem);
                    //Send outgoing message to driver
                    ControllerAdapter.ActiveController.SetInfo(section);
                }
                tmrTimer.Start();
            }
        }

        /// <summary>
        /// Terminate Override Mode and release resources
        /// </summary>
        /// <returns>Boolean to determine message value</returns>
        public override bool EndOverride()
        {
            // The guard makes a second call, or a call after a declined warning, only return true.
            if (isFormActive)
            {
                //Abort thread if alive
                if (tmrTimer != null)
                {
                    tmrTimer.Stop();
                    tmrTimer.Dispose();
                }
                if ((thrd != null) && (thrd.IsAlive))
                {
                    // Abort raises ThreadAbortException inside DLHoldThreadStart, which is how its
                    // endless loop ends.
                    thrd.Abort();
                }

                System.Windows.Forms.MessageBox.Show(MessageResource.WarDeactivatingOverrideModeNowRestart,
                                      MessageResource.MicroprocessorOverride,
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Warning);
                // The restart is sent after the timer and worker are stopped and the user has
                // acknowledged the dialog.
                DLOverrideRestart();
                isFormActive = false;
            }
            return true;
        }

        
        #endregion

        #region Helper Methods

        /// <summary>
        /// This method returns the equivalent string value
        /// from byte and bit offsets
        /// from a bit array.
        /// </summary>
        /// <param name="byteOffset">Byte offset</param>
        /// <param name="bitOffset">Bit offset</param>
        /// <returns>String value</returns>
        private string SetOverrideElementValue(int byteOffset, int bitOffset)
        {
            string returnVal = string.Empty;
            // This is the same layout as the write side. For example, ByteOffset 1 and BitOffset 3
            // read bit 11.
            int bitOffsetSeed = (byteOffset * 8 ) + bitOffset;
            if (readBitArray.Get(bitOffsetSeed) == true)               
            {
                returnVal = "1";
            }
            else
            {
                returnVal = "0";
            }
            return returnVal;
        }

        /// <summary>
        /// This method generates 4 byte value from the writeBitArray
        /// </summary>
        /// <returns>4 byte integer</returns>
        private int GetOverrideElementValue()
        {
           
           // Four bytes are needed for BitConverter.ToInt32. Only 24 bits exist, so data[3] stays
           // 0 and the result is always between 0 and 16777215.
           Byte[] data = new Byte[4];
           string sequence = String.Empty;
           Byte tmpByte = 0x00;
           for (int i = 0; i < this.writeBitArray.Count / 8; i++)
           {
               tmpByte = 0x00;

               for (byte j = 0; j < 8; j++)
               {
                   sequence += writeBitArray.Get((i * 8) + j).ToString();
                   if (writeBitArray[(i * 8) + j])
                   {
                       // Bit j of byte i comes from array bit i*8+j. For example, array bit 3
                       // alone gives byte 0 the value 8.
                       tmpByte |= (Byte)(1 << j);
                   }
                   else
                   {
                       tmpByte |= 0;
                   }                   
               }
               data[i] = tmpByte;
           }
           
           // ToInt32 uses machine byte order, matching BitConverter.GetBytes in
           // GetSectionInformation, so the read and write bit numbering agree.
           int intToReturn = BitConverter.ToInt32(data, 0);
           return intToReturn;
        }
        #endregion
    }
}
