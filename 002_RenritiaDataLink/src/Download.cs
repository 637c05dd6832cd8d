/*
 * Wraps one DownloadStrategy behind a fixed public surface: every property get and set and every
 * method call is forwarded unchanged to the strategy given to the constructor. Each of the
 * strategy's seven events is relayed through a matching public event. Download keeps no data of
 * its own, so a value read back is whatever the strategy holds at that moment. Callers subscribe
 * here rather than on the strategy, and the handlers at the bottom re-raise each notification with
 * the same argument.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Renritia.Common;
using static Renritia.Common.Enumerations;


namespace Renritia.DataLink
{
    public class Download
    {
        #region Event Handlers
        /// <summary>
        /// The public names differ from the strategy's: OnDownloadTypeChange becomes
        /// OnDownloadTypeChanged, TripStarts becomes OnTripStartReceived, ExtractionStatus becomes
        /// OnExtractionStatusReceived and SaveComplete becomes OnDcxFileDownLoadComplete.
        /// </summary>
        public event UpdateDownloadStatus OnDownloadTypeChanged;
        public event UpdateDownloadStatus OnPercentageDownloaded;
        public event UpdateDownloadStatus OnBytesTransferred;
        public event UpdateDownloadStatus OnTripStartReceived;
        public event UpdateDownloadStatus OnExtractionStatusReceived;
        public event SavedFileHandler OnDcxFileDownLoadComplete;
        public event FormCloseHandler OnFormClose;
        #endregion

        /// <summary>
        /// The only field, assigned once in the constructor and the target of all forwarding; a
        /// null strategy makes the constructor throw on its first subscription.
        /// </summary>
        private DownloadStrategy strategy;
        #region Constructors
        /// <summary>
        /// Subscribes to all seven strategy events before returning, so notifications the strategy
        /// raises from then on reach Download's subscribers.
        /// </summary>
        public Download(DownloadStrategy strategy)
        {
            this.strategy = strategy;
            this.strategy.BytesTransferred += new UpdateDownloadStatus(strategy_BytesTransferred);
            this.strategy.ExtractionStatus += new UpdateDownloadStatus(strategy_ExtractionStatus);
            this.strategy.OnDownloadTypeChange += new UpdateDownloadStatus(strategy_OnDownloadTypeChange);
            this.strategy.PercentageDownloaded += new UpdateDownloadStatus(strategy_PercentageDownloaded);
            this.strategy.TripStarts += new UpdateDownloadStatus(strategy_TripStarts);
            this.strategy.SaveComplete += new SavedFileHandler(strategy_SaveComplete);
            this.strategy.OnFormClose += new FormCloseHandler(strategy_OnFormClose);
        }
        #endregion
        #region Properties
        /// <summary>
        /// All ten properties below are pass-throughs: a set writes straight to the strategy and a
        /// get returns its current value, so any validation or defaulting happens in the concrete
        /// strategy.
        /// </summary>
        public DateTime StartDate
        {
            set
            {
                strategy.StartDate = value;
            }
            get
            {
                return strategy.StartDate;
            }
        }
        public DateTime EndDate
        {
            set
            {
                strategy.EndDate = value;
            }
            get
            {
                return strategy.EndDate;
            }
        }
        public DateTime LastDownload
        {
            set
            {
                strategy.LastDownload = value;
            }
            get
            {
                return strategy.LastDownload;
            }
        }
        public DateTime LastTripStart
        {
            set
            {
                strategy.LastTripStart = value;
            }
            get
            {
                return strategy.LastTripStart;
            }
        }
        public DateTime LastRecord
        {
            set
            {
                strategy.LastRecord = value;
            }
            get
            {
                return strategy.LastRecord;
            }
        }
        public DateTime FirstRecord
        {
            set
            {
                strategy.FirstRecord = value;
            }
            get
            {
                return strategy.FirstRecord;
            }
        }
        public int DataDownloadType
        {
            set
            {
                strategy.DataDownloadType = value;
            }
            get
            {
                return strategy.DataDownloadType;
            }
        }
        public int ExtractionState
        {
            set
            {
                strategy.ExtractionState = value;
            }
            get
            {
                return strategy.ExtractionState;
            }
        }
        public bool isLastDownload
        {
            set
            {
                strategy.isLastDownload = value;
            }
            get
            {
                return strategy.isLastDownload;
            }
        }
        public short DataDownloadPath
        {
            set
            {
                this.strategy.DataDownloadPath = value;
            }
            get
            {
                return this.strategy.DataDownloadPath;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Each public method forwards its arguments and any return value without adding checks or
        /// catching exceptions, so failures surface from the strategy as they are.
        /// </summary>
        public void ProcessExtraction()
        {
            strategy.ProcessExtraction();
        }
        public void ClearResources()
        {
            strategy.ClearResources();
        }
        public void ProcessHeaderInfo(char[] softwareRevision)
        {
            strategy.ProcessHeaderInfo(softwareRevision);
        }
        public void LoadRecorderInfo(ISection recorderInfo)
        {
            strategy.LoadRecorderInfo(recorderInfo);
        }
        /// <summary>
        /// summaryInfo is passed by ref through both layers, so whatever the strategy writes into
        /// it is what the caller sees after the call, alongside the bool result.
        /// </summary>
        public bool ExtractFromCard(string extractionFileName, ref DownloadMembers.EXTRACTION_SUMMARY_INFO summaryInfo, string saveFileName)
        {
            return strategy.ExtractFromCard(extractionFileName,ref summaryInfo, saveFileName);
        }
        #endregion

        #region Public Methods
        public List<DownloadMembers.EXTRACTION_SUMMARY_INFO> GetExtractionSummaryInfo(DeviceInfo device)
        {
            return strategy.GetExtractionSummaryInfo(device);
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Each relay handler raises its public event only when at least one subscriber is
        /// attached, because invoking a null delegate would throw; the argument is handed on
        /// untouched.
        /// </summary>
        void strategy_OnFormClose()
        {
            if (OnFormClose != null)
            {
                OnFormClose();
            }
        }
        /// <summary>
        /// The MemoryStream reference from the strategy goes to subscribers as is, so its position
        /// and lifetime are shared between the strategy and every handler.
        /// </summary>
        void strategy_SaveComplete(MemoryStream file)
        {
            if (OnDcxFileDownLoadComplete != null)
            {
                OnDcxFileDownLoadComplete(file);
            }
        }
        void strategy_TripStarts(string input)
        {
            if (OnTripStartReceived != null)
            {
                OnTripStartReceived(input);
            }
        }
        void strategy_PercentageDownloaded(string input)
        {
            if (OnPercentageDownloaded != null)
            {
                OnPercentageDownloaded(input);
            }
        }
        void strategy_OnDownloadTypeChange(string input)
        {
            if (OnDownloadTypeChanged != null)
            {
                OnDownloadTypeChanged(input);
            }
        }
        void strategy_ExtractionStatus(string input)
        {
            if (OnExtractionStatusReceived != null)
            {
                OnExtractionStatusReceived(input);
            }
        }
        void strategy_BytesTransferred(string input)
        {
            if (OnBytesTransferred != null)
            {
                OnBytesTransferred(input);
            }
        }
        #endregion
    }
}
