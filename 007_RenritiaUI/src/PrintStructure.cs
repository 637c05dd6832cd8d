/*
 * Declares the enums and row structs that PrintTable inherits: the print format and setup kinds,
 * and two row records whose string columns carry either cell text or column widths.
 */
namespace Renritia.UI
{
    class PrintStructure
    {
        public enum printFormatType { BlankWorksheet = 0, CurrentSetFile, MicroprocessorDataSetup};
        public enum setUp { Intelliset= 0, Configuration, Maintenance,DataMicroprocessorSetup, None };
        
        public struct SectionInfo
        {
            /// <summary>
            /// Selects how PrintTable draws the row: 0 heading bar, 1 column widths, 2 column
            /// headings, 3 data row.
            /// </summary>
            public byte state;
            public string col1;
            public string col2;
            public string col3;
            public string col4;
            public string col5;
        }

        public struct SectionInfoType2
        {
            public byte state;
            public string col1;
            public string col2;
            public string col3;
            public string col4;
        }
    }
}
