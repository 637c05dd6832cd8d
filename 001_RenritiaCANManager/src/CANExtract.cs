using System;
using System.Linq;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Threading;
using System.Globalization;
using System.Diagnostics;
using Renritia.Common;

namespace Renritia.CANManager
{
    /// <summary>
    /// Downloads recorded data from Truck Unit
    /// </summary>
    class CANExtract
    {
        #region Private Variables

        /// <summary>
        /// CAN data transfer status
        /// </summary>
        private bool _continue;

        /// <summary>
        /// Indicate if transfer cancelled
        /// </summary>
        private bool _cancelled;

        /// <summary>
        /// Data file path
        /// </summary>
        private string _destFolder;

        /// <summary>
        /// Raw data extraction file name
        /// </summary>
        private string _rawFileName;

        /// <summary>
        /// Filename of CAN messages file
        /// </summary>
        private string _dataFileName;

        /// <summary>
        /// Filename of communication fault file
        /// </summary>
        private string _alarmFileName;

        /// <summary>
        /// Filepath of CAN messages file
        /// </summary>
        private string _dataFilePath;

        /// <summary>
        /// Filepath of communication fault file
        /// </summary>
        private string _alarmFilePath;

        /// <summary>
        /// Percentage of file being extracted from truck unit
        /// </summary>
        private double _progress;

        /// <summary>
        /// Bytes transfered to date
        /// </summary>
        private int _bytesTransfered;

        /// <summary>
        /// Total bytes to tranfer
        /// </summary>
        private int _bytesToTransfer;

        /// <summary>
        /// Recorder type being extracted
        /// </summary>
        private CANEnums.CAN_RECORDER_TYPE _recorderBeExtracted;

        /// <summary>
        /// Type of data extraction being requested
        /// </summary>
        private CANEnums.DATA_EXTRACTION_REQUEST _downloadType;

        /// <summary>
        /// Background worker to download data
        /// </summary>
        private BackgroundWorker _bgDownloadWorker;

        /// <summary>
        /// UNICAN object
        /// </summary>
        private UNICAN _oUNICAN;

        #endregion

        #region Public Member Variables

        /// <summary>
        /// Gets the extraction data file name.
        /// </summary>
        /// <value>The data file name.</value>
        public string DataFileName
        {
            get
            {
                // The name is rebuilt from _rawFileName on every read, so the setter's value never
                // survives a get.
                _dataFileName = string.Format("{0}.ZDX", _rawFileName); // add extension of raw extraction file
                return _dataFileName;
            }
            private set
            {
                _dataFileName = value;
            }
        }

        /// <summary>
        /// Gets the extraction error file name.
        /// </summary>
        /// <value>The error file name.</value>
        public string AlarmFileName
        {
            get
            {
                _alarmFileName = string.Format("{0}.ZAX", _rawFileName); // add extension of raw extraction file
                return _alarmFileName;
            }
            private set
            {
                _alarmFileName = value;
            }
        }

        /// <summary>
        /// Gets the extraction raw data file path.
        /// </summary>
        /// <value>The data file path.</value>
        public string DataFilePath
        {
            get
            {
                // Recombined on each read from the folder and the current DataFileName; the header
                // line in ExtractDataRecorder reads the _dataFileName field instead, so it holds a
                // name only after this getter or DataFileName has run.
                _dataFilePath = Path.Combine(_destFolder, DataFileName);
                return _dataFilePath;
            }
            private set
            {
                _dataFilePath = value;
            }
        }

        /// <summary>
        /// Gets the extraction error file path.
        /// </summary>
        /// <value>The error file path.</value>
        public string AlarmFilePath
        {
            get
            {
                // Recombined on each read; AlarmFileName is rebuilt from _rawFileName, so this
                // always points at the .ZAX file beside the data file.
                _alarmFilePath = Path.Combine(_destFolder, AlarmFileName);
                return _alarmFilePath;
            }
            private set
            {
                _alarmFilePath = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the extraction.
        /// </summary>
        /// <value>The type of the extraction.</value>
        public CANEnums.DATA_EXTRACTION_REQUEST DownloadType
        {
            get
            {
                return _downloadType;
            }
            set { _downloadType = value; }
        }

        #endregion

        #region Default Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CANExtract"/> class.
        /// </summary>
        /// <param name="oUNICAN">The o UNICAN.</param>
        /// <param name="destFolder">The dest folder.</param>
        public CANExtract(UNICAN oUNICAN, string destFolder)
        {
            // Make sure to have a valid destination folder
            if (string.IsNullOrEmpty(destFolder))
            {
                // A null or empty folder is rejected here, before the worker is built or the unit
                // is queried.
                throw new Exception("Destination folder cannot be empty");
            }

            // Initialize background worker controls
            _bgDownloadWorker = new BackgroundWorker();
            _bgDownloadWorker.WorkerSupportsCancellation = true;
            _bgDownloadWorker.WorkerReportsProgress = true;
            _bgDownloadWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            _bgDownloadWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
            _bgDownloadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);

            _oUNICAN = oUNICAN;

            // Create a filename only
            _rawFileName = GetFormattedDateTime();

            // Destination folder
            _destFolder = destFolder;
            _bytesToTransfer = 0;
            _bytesTransfered = 0;
            // DATA_EXTRACT_ALL is the default request; SendStartRequest sends whatever
            // DownloadType holds when the loop starts.
            _downloadType = CANEnums.DATA_EXTRACTION_REQUEST.DATA_EXTRACT_ALL;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="CANExtract"/> class.
        /// </summary>
        ~CANExtract()
        {
            // Close background worker
            _bgDownloadWorker.DoWork -= new DoWorkEventHandler(bgWorker_DoWork);
            _bgDownloadWorker.ProgressChanged -= new ProgressChangedEventHandler(bgWorker_ProgressChanged);
            _bgDownloadWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
        }

        #endregion

        #region Background Worker Events

        /// <summary>
        /// Background worker for thread in which extraction takes place
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cancellation is checked before any work starts and again after it ends; in between,
            // the recorder loops watch _cancelled themselves.
            if (_bgDownloadWorker.CancellationPending || _cancelled)
            {
                // Send cancel request
                SendCancelRequest();
                e.Cancel = true;
                return;
            }

            // Perform extraction
            PerformExtraction();

            if (_cancelled)
            {
                // Send cancel request
                SendCancelRequest();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Background worker for extraction process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Cancel is set by DoWork for a cancel requested before or during the transfer.
            if (e.Error != null)
            {
                CANDriver.RaiseNotifyOutputMessageEvent(string.Format("Extraction failed: {0}", e.Error.Message));
            }
            else if (e.Cancelled)
            {
                CANDriver.RaiseNotifyOutputMessageEvent("Extraction Cancelled.");
            }
        }

        /// <summary>
        /// Background worker for the extraction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Gets the serial number and unique ID to form the filename
        /// </summary>
        /// <returns></returns>
        private string GetFormattedDateTime()
        {
            // Get event date time
            string eventDateTime =  string.Format("{0:00}_{1:00}_{2:00}_{3:00}-{4:00}-{5:00}",
                                    DateTime.Now.Year,
                                    DateTime.Now.Month,
                                    DateTime.Now.Day,
                                    DateTime.Now.Hour,
                                    DateTime.Now.Minute,
                                    DateTime.Now.Second);  
            // Both start empty, so a skipped or blank read leaves that part out of the name.
            // Example: trailer "T1", serial "S9" at 2024-03-05 14:07:09 gives
            // "T1_S9_2024_03_05_14-07-09".
            string trailerID = string.Empty;
            string unitSerial = string.Empty;

            // Read unique ID
            if (!_cancelled)
            {
                trailerID = CANCommon.ReadTrailerID(_oUNICAN);
            }

            // Read serial number
            if (!_cancelled)
            {
                unitSerial = CANCommon.ReadUnitSerialNumber(_oUNICAN);
            }

            // Prepend unitSerialNumber to the date time string
            if (!string.IsNullOrEmpty(unitSerial.Trim()))
            {
                eventDateTime = unitSerial.Trim() + "_" + eventDateTime;
            }

            // Prepend trailer ID to the date time string
            if (!string.IsNullOrEmpty(trailerID.Trim()))
            {
                // The trailer ID is prepended after the serial number, so it ends up first in the
                // name.
                eventDateTime = trailerID.Trim() + "_" + eventDateTime;
            }

            return eventDateTime;
        }

        /// <summary>
        /// Starts the extraction process
        /// </summary>
        internal void Extract()
        {
            // Determine if extract process is still in progress
            if (_bgDownloadWorker != null && !_bgDownloadWorker.IsBusy)
            {
                // Start background worker
                _bgDownloadWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Extraction process
        /// </summary>
        private void PerformExtraction()
        {
            // Both the data recorder and the alarm recorder are extracted
            bool dataRecorder = true;
            bool alarmRecorder = true;

            #region Extract data recorder

            // Extract message recorder
            if (dataRecorder && !_cancelled)
            {
                // _continue is reset before each recorder, because the previous recorder's loop
                // ends by clearing it.
                _continue = true;
                _recorderBeExtracted = CANEnums.CAN_RECORDER_TYPE.DATA_RECORDER;
                ExtractDataRecorder();
            }

            #endregion

            #region Extract alarm recorder

            // Extract alarm recorder
            if (alarmRecorder && !_cancelled)
            {
                // The alarm recorder runs even when the data recorder returns false; only a cancel
                // request skips it.
                _continue = true;
                _recorderBeExtracted = CANEnums.CAN_RECORDER_TYPE.ALARM_RECORDER;
                ExtractAlarmRecorder();
            }
            #endregion
        }

        /// <summary>
        /// Extract data recorder
        /// </summary>
        private bool ExtractDataRecorder()
        {
            bool success = true;
            bool endCommand = true;
            long cmd = 0;
            int cmdCnt = 0;
            string trailerID = "";
            string unitSerialNumber = "";
            string modelNumber = "";
            string controllerSerialNumber = "";
            string mainMicroSWVersion = "";
            string modelMessage = string.Empty;
            UNICAN.CANMsg canMsg = new UNICAN.CANMsg(); //new CAN message

            FileStream fs = null;
            
            // Both counters start at zero here; the data-recorder case 0 loop adds each message's
            // length to _bytesTransfered.
            try
            {
                // Bytes transfered at the start of this routine
                _bytesTransfered = 0; // reset number of bytes transfered
                
                // Log message
                CANDriver.RaiseNotifyOutputMessageEvent(string.Format("{0} at {1}", "Extraction started", DateTime.Now.ToString()));

                // Get information and search for extraction size
                if (!_cancelled)
                {
                    trailerID = CANCommon.ReadTrailerID(_oUNICAN);
                }
                if (!_cancelled)
                {
                    unitSerialNumber = CANCommon.ReadUnitSerialNumber(_oUNICAN);
                }
                if (!_cancelled)
                {
                    controllerSerialNumber = CANCommon.ReadControllerSerialNumber(_oUNICAN);
                }
                if (!_cancelled)
                {
                    mainMicroSWVersion = CANCommon.ReadMainMicroSWVersion(_oUNICAN);
                }
                if (!_cancelled)
                {
                    modelNumber = CANCommon.ReadUnitModel(_oUNICAN, out modelMessage).Name;
                }
                if (!_cancelled)
                {
                    // The size is read last, so it is known before the file is opened and used as
                    // the total in progress events.
                    _bytesToTransfer = CANCommon.ReadExtractionSize(_oUNICAN);
                }

                // Check if extraction is cancelled ?
                if (_cancelled)
                {
                    CANDriver.RaiseNotifyOutputMessageEvent("Extraction cancelled");
                    _continue = false;
                    return false;
                }

                // Open the file to write
                fs = new FileStream(DataFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                using (BinaryWriter sw = new BinaryWriter(fs, Encoding.ASCII))
                {
                    // Change culture to US to write time in format yy/mm/dd HH:MM
                    CultureInfo originalCI = Thread.CurrentThread.CurrentCulture;
                    // Under en-US the "/" separator is always written as "/"; the previous culture
                    // is restored straight after.
                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
                    string extractTime = DateTime.Now.ToString("yy/MM/dd HH:mm");
                    Thread.CurrentThread.CurrentCulture = originalCI;

                    
                    string extractMethod = string.Format("SelbeRel {0}", Utilities.SelbeRelVersion);
                    
                    // Write extraction details
                    sw.Write(Encoding.ASCII.GetBytes(string.Format("Filename:{0}\n", _dataFileName)));
                    sw.Write(Utility.StringToBytes(string.Format("Extraction Time:{0}\n", extractTime)));
                    sw.Write(Utility.StringToBytes(string.Format("Extraction Method:{0}\n", extractMethod)));
                    sw.Write(Utility.StringToBytes(string.Format("Micro Software Revision:{0}\n", mainMicroSWVersion)));
                    sw.Write(Utility.StringToBytes(string.Format("Micro Serial Number:{0}\n", controllerSerialNumber)));
                    sw.Write(Utility.StringToBytes(string.Format("Trailer ID:{0}\n", trailerID)));
                    sw.Write(Utility.StringToBytes(string.Format("Unit Serial Number:{0}\n", unitSerialNumber)));
                    sw.Write(Utility.StringToBytes(string.Format("Model Number:{0}\n", modelNumber)));
                    
                    // Write line break
                    sw.Write(Encoding.ASCII.GetBytes("\0"));

                    // Process CAN bus messages
                    while (_continue && !_cancelled)
                    {
                        // Send request for data recorder extraction mode
                        if (endCommand)
                        {
                            // The start request is sent only once per loop; endCommand is never
                            // set back to true.
                            SendStartRequest(CANEnums.CAN_RECORDER_TYPE.DATA_RECORDER);
                            endCommand = false;
                        }

                        // Get new CAN message
                        if (_oUNICAN.RecvCANMsg(ref canMsg))
                        {
                            // Get command
                            cmd = (canMsg.ID & 0x3FF);

                            // Verify if message is servicing this tool
                            if (0x3A == ((canMsg.ID >> 16) & 0x3F))
                            {
                                // Verify if it is not the start command (0x120)
                                if (cmd != 0x120)
                                {
                
                                    // The offset from 0x3B2 selects the event. Only 0, 3, 4 and 5
                                    // are handled; 1 and 2 fall through and are ignored.
                                    long raiseEvents = cmd - 0x3B2;
                                    if ((cmd >= 0x3B2) && ((raiseEvents) <= 5))
                                    {
                                        switch (raiseEvents)
                                        {
                                            case 0: // Event to save records
                                                _bytesTransfered = _bytesTransfered + canMsg.Length; // 8
                                                for (byte i = 0; i < canMsg.Length; i++)
                                                {
                                                    sw.Write(canMsg.Data[i]);
                                                }

                                                // Raise event 
                                                if (++cmdCnt % 50 == 0)
                                                {
                                                    // Progress is reported on every 50th record message,
                                                    // to keep the UI from being flooded with events.
                                                    CANDriver.RaiseNotifyDownloadProgressEvent(_bytesTransfered, _bytesToTransfer);
                                                }
                                                break;

                                            case 3: // Event, extraction completed
                                                // Closing here releases the file as soon as the
                                                // transfer ends; the finally block closes fs again,
                                                // which is harmless.
                                                sw.Close();
                                                fs.Close();
                                                _continue = false;
                                                break;

                                            case 4: // Event cancelled extraction
                                                CANDriver.RaiseNotifyOutputMessageEvent("Extraction cancelled");
                                                _continue = false;
                                                success = false;
                                                break;

                                            case 5: // Event progress update
                                                Utility.BytesToInteger(canMsg.Data, 4, 4);  // 4 bytes from 5th byte
                                                break;
                                        }
                                    }     
                                }
                                // Size update header with size update data
                                else if (canMsg.Data[0] == 10 && canMsg.Data[1] == 1)
                                {
                                    int streamSize = 0;
                                    streamSize = Utility.BytesToInteger(canMsg.Data, 2, 4);
                                    _bytesToTransfer = _bytesToTransfer - streamSize;
                                }	
                            }
                        } // end receive message
                    } // end while
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {   
                try
                {
                    // Swallowing this exception keeps a close failure from hiding the original
                    // exception; fs is null if the constructor threw.
                    fs.Close();
                }
                catch (Exception)
                {
                }
            }

            return success;        
        }

        /// <summary>
        /// Extract alarm recorder
        /// </summary>
        private bool ExtractAlarmRecorder()
        {
            bool success = true;
            long cmd;
            int cmdCnt = 0;
            bool endCommand = true;
            UNICAN.CANMsg canMsg = new UNICAN.CANMsg();
            FileStream fs = null;

            try
            {
                // Open the file to write
                fs = new FileStream(AlarmFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                // All header lines go through Utility.StringToBytes, so no length prefix is
                // written before the text.
                using (BinaryWriter sw = new BinaryWriter(fs, Encoding.ASCII))
                {
                    // This uses the data file's name, not the alarm file's, and relies on
                    // _dataFileName having been set by the data-recorder pass.
                    sw.Write(Utility.StringToBytes(string.Format("Filename:{0}\n", _dataFileName)));
                    string extractMethod = string.Format("SelbeRel {0}", Utilities.SelbeRelVersion);
                    sw.Write(Utility.StringToBytes(string.Format("Extraction Method:{0}\n", extractMethod)));
                    // No reset of _bytesTransfered or read of the size happens here, so progress
                    // continues from the data-recorder totals.
                    sw.Write(Utility.StringToBytes("RECORDED ALARM BUFFER\n"));

                    // Process CAN bus messages
                    while (_continue && !_cancelled)
                    {
                        // Send request for alarm extraction
                        if (endCommand)
                        {
                            SendStartRequest(CANEnums.CAN_RECORDER_TYPE.ALARM_RECORDER);
                            endCommand = false;
                        }

                        // Get new CAN message
                        if (_oUNICAN.RecvCANMsg(ref canMsg))
                        {
                            // Get command
                            cmd = (canMsg.ID & 0x3FF);

                            // Verify if message is servicing this tool
                            if (0x3A == ((canMsg.ID >> 16) & 0x3F))
                            {                                
                                
                                long raiseEvents = cmd - 0x3B2;
                                if ((cmd >= 0x3B2) && ((raiseEvents) <= 5))
                                {
                                    switch (raiseEvents)
                                    {
                                        case 0: // Event to save records
                                            _bytesTransfered = _bytesTransfered + canMsg.Length; // 8
                                            for (byte i = 0; i < canMsg.Length; i++)
                                            {
                                                sw.Write(canMsg.Data[i]);
                                            }

                                            // Raise event 
                                            if (++cmdCnt % 50 == 0)
                                            {
                                                CANDriver.RaiseNotifyDownloadProgressEvent(_bytesTransfered, _bytesToTransfer);
                                            }
                                            break;

                                        case 3: // Event, extraction completed
                                            sw.Close();
                                            fs.Close();
                                            // Only the alarm pass reports completion, so this
                                            // message marks the end of both recorders.
                                            CANDriver.RaiseNotifyOutputMessageEvent("Extraction Completed");
                                            _continue = false;
                                            break;

                                        case 4: // Event cancelled extraction
                                            CANDriver.RaiseNotifyOutputMessageEvent("Extraction cancelled");
                                            _continue = false;
                                            success = false;
                                            break;

                                        case 5: // Event progress update
                                            Utility.BytesToInteger(canMsg.Data, 4, 4);  // 4 bytes from 5th byte
                                            break;
                                    }
                                }   
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                try
                {
                    fs.Close();
                }
                catch (Exception)
                {
                }
            }

            return success;
        }
    
        /// <summary>
        /// Bail out from the extraction process
        /// </summary>
        internal void CancelExtraction()
        {
            // Cancel the extraction
            _cancelled = true;

            // Cancel the background worker Thread
            _bgDownloadWorker.CancelAsync();
        }

        /// <summary>
        /// Request for start of extraction
        /// </summary>
        /// <param name="recorder"></param>
        private void SendStartRequest(CANEnums.CAN_RECORDER_TYPE recorder)
        {
            if (_cancelled)
            {
                return;
            }
            // A TRIP request is always sent as QUICK, and the field stays changed for later
            // requests and for the log line.
            if (_downloadType == CANEnums.DATA_EXTRACTION_REQUEST.DATA_EXTRACT_TRIP)
            {
                _downloadType = CANEnums.DATA_EXTRACTION_REQUEST.DATA_EXTRACT_QUICK;
            }
            UNICAN.CANMsg canMsg = new UNICAN.CANMsg();
            // Sender is the tool (0x20)
            canMsg.ID = CANMessage.GetInstance().CreateCANID(CANEnums.CAN_COMMAND_TYPE.CAN_CMD_START_EXTRACTION, 32u, CANEnums.CAN_MESAGE_TYPE.CAN_MSG_TYPE_GRR);
            // The payload is two bytes: the recorder type, then the request type, each narrowed to
            // a byte.
            canMsg.Length = 2;
            canMsg.Data = new byte[canMsg.Length];
            canMsg.Data[0] = (byte)recorder;
            canMsg.Data[1] = (byte)_downloadType;
            _oUNICAN.SendCANMsg(canMsg);
            CANDriver.RaiseNotifyOutputMessageEvent(string.Format("Extraction Type: {0}", _downloadType.ToString()));
        }

        /// <summary>
        /// Request cancellation of the extraction
        /// </summary>
        private void SendCancelRequest()
        {
            UNICAN.CANMsg canMsg = new UNICAN.CANMsg();
            // Sender is the tool (0x20)
            canMsg.ID = CANMessage.GetInstance().CreateCANID(CANEnums.CAN_COMMAND_TYPE.CAN_CMD_EXTRACTION_CANCELED, 32u, CANEnums.CAN_MESAGE_TYPE.CAN_MSG_TYPE_GRR);
            canMsg.Length = 1;
            canMsg.Data = new byte[canMsg.Length];
            // This names the recorder last started, so a cancel sent before any extraction carries
            // the field's default value.
            canMsg.Data[0] = (byte)_recorderBeExtracted;
            _oUNICAN.SendCANMsg(canMsg);
            CANDriver.RaiseNotifyOutputMessageEvent("Extraction cancelled");
        }
    }
}
