namespace Renritia.DataLink.DownloadMembers
{
    /// <summary>
    /// What a recorder's download tells about the unit it came from. Text fields are fixed-size
    /// character buffers.
    /// </summary>
    public struct UNIT_DESCRIPTION
    {
        public char[] TrailerID;
        public char[] SoftwareRevision;
        public char[] DisplaySoftwareRevision;
        public char[] ControllerSerialNumber;
        public char[] UnitSerialNumber;
        public char[] UnitModelNumber;
    }

    /// <summary>
    /// The extraction that made the download: versions, time, type and path of the download.
    /// </summary>
    public struct EXTRACTION_EVENT_INFO
    {
        public char[] datamanVersion;
        public char[] recorderVersion;
        public int extractionTime;
        public int downloadType;
        public int downLoadPath;
        public char[] signature;
    }

    /// <summary>
    /// Summary of one extraction held in a download (a data card or a data file): the unit, the
    /// recording interval, the first and last record, the trip starts and the critical-information
    /// blocks. Times are seconds counted from the recorder's base date.
    /// </summary>
    public struct EXTRACTION_SUMMARY_INFO
    {
        public UNIT_DESCRIPTION unitDescript;
        public EXTRACTION_EVENT_INFO extractionEventInfo;
        public char[] recordingInterval;
        public int firstRecord;
        public int lastRecord;
        public int lastTripStart;
        public int lastExtraction;
        public short num_trips;
        public int[] tripStarts;
        public int numCritInfoBlocks;
        public int[] criticalInfoBlocks;
        public long[] criticalInfoBlockOffsets;
        public int numberOfSensors;
    }
}
