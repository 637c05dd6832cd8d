/*
 * Declares the contract every concrete download strategy meets: seven events that report progress
 * and results, ten read-write properties for date ranges, download state and path, and six
 * operations for header, recorder and extraction processing. Download forwards to these members
 * one to one, and DownloadAdapter creates a concrete subclass by reflection from configuration.
 */
using System;
using System.Collections.Generic;

using Renritia.Common;
using static Renritia.Common.Enumerations;

namespace Renritia.DataLink
{
    /// <summary>
    /// Subclasses are created with Activator.CreateInstance and no arguments, so each needs a
    /// parameterless constructor, which may be non-public.
    /// </summary>
    public abstract class DownloadStrategy
    {
        #region Events
        /// <summary>
        /// UpdateDownloadStatus events carry a single string; Download relays each one under a
        /// different public name.
        /// </summary>
        public abstract event UpdateDownloadStatus OnDownloadTypeChange;
        public abstract event UpdateDownloadStatus PercentageDownloaded;
        public abstract event UpdateDownloadStatus BytesTransferred;
        public abstract event UpdateDownloadStatus TripStarts;
        public abstract event UpdateDownloadStatus ExtractionStatus;
        public abstract event SavedFileHandler SaveComplete;
        public abstract event FormCloseHandler OnFormClose;
        #endregion
        #region Properties

        /// <summary>
        /// DateTime to start download from
        /// </summary>
        public abstract DateTime StartDate
        {
            get;
            set;
        }
        /// <summary>
        /// End time to d/l from
        /// </summary>
        public abstract DateTime EndDate
        {
            get;
            set;
        }
        /// <summary>
        /// DateTime of last ProcessDownload of any data(trip history or other)
        /// </summary>
        public abstract DateTime LastDownload
        {
            get;
            set;
        }
        /// <summary>
        /// First trip start
        /// </summary>
        public abstract DateTime FirstRecord
        {
            get;
            set;
        }
        /// <summary>
        /// Last trip stop
        /// </summary>
        public abstract DateTime LastRecord
        {
            get;
            set;
        }
        /// <summary>
        /// Last trip start date time
        /// </summary>
        public abstract DateTime LastTripStart
        {
            get;
            set;
        }
        /// <summary>
        /// The meaning of these integer and short codes is left to each subclass; the base class
        /// imposes no range.
        /// </summary>
        public abstract int ExtractionState
       {
            get;
            set;
        }
        public abstract int DataDownloadType
        {
            get;
            set;
        }
        public abstract bool isLastDownload
        {
            get;
            set;
        }
        public abstract short DataDownloadPath
        {
            get;
            set;
        }
        #endregion

        #region Public Methods
        public abstract void ProcessExtraction();
        public abstract void ProcessHeaderInfo(char[] softwareRevision);
        public abstract void ClearResources();
        public abstract void LoadRecorderInfo(ISection recorderInfo);
        public abstract List<DownloadMembers.EXTRACTION_SUMMARY_INFO> GetExtractionSummaryInfo(DeviceInfo device);
        /// <summary>
        /// summaryInfo is by ref so the implementation can fill it in for the caller, while the
        /// bool reports the outcome.
        /// </summary>
        public abstract bool ExtractFromCard(string extractionFileName, ref DownloadMembers.EXTRACTION_SUMMARY_INFO summaryInfo, string saveFileName);
        #endregion
    }
}
