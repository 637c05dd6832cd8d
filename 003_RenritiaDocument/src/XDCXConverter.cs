/*
 * Opens a data file, works out its format and hands it to a format-specific converter that turns
 * it into XDCXData. InitializeDCXFile must run before ConvertDCXtoXMLDCX. It loads the file into a
 * DCXStream, calls GetDCXFormat, and picks the converter and field-definition database for that
 * format. It then sets shared flags in Common.Utilities, ZAXConverter and CData or CDataZAX, and
 * gives the stream and fields to the converter. CloseDCXFile passes the close on to the converter
 * once one has been chosen.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows.Forms;
using Renritia.Common;


namespace Renritia.Document
{
    public class XDCXConverter
    {
        DCXStream ObjdcxStream = null;
        DCXFields objDCXField = null;
        Enumerations.DCXFormatType CurrentFileDCXFormat = Enumerations.DCXFormatType.Advanced;
        private global::Document.IDCXConverter dcxConverter;
        public static Enumerations.DCXFormatType FileFormat = Enumerations.DCXFormatType.Advanced;
        /// <summary>
        /// Set by GetDCXFormat when a .zdx file starts with Filename; reset to false on each
        /// detection.
        /// </summary>
        public static bool isNewRenritiaHeader = false;

        public int InitializeDCXFile(string DCXFilename, string DCXFieldsFilename)
        {
            ObjdcxStream = new DCXStream(DCXFilename);
            ObjdcxStream.Initialize();

            objDCXField = new DCXFields();
            // GetDCXFormat returns only Advanced, DataLink, Renritia or ZAX, so the switch below
            // always picks a converter.
            CurrentFileDCXFormat = GetDCXFormat();
            
            // Cleared before the switch so that only a DataLink file leaves it true.
            Common.Utilities.glblnIsSummitDCXFile = false;

            switch (CurrentFileDCXFormat)
            {
                case Enumerations.DCXFormatType.Advanced:
                    dcxConverter = new AdvancedDCXConverter();
                    objDCXField.Initialize(Application.StartupPath + @"\Database\DCXFields");
                    Common.Utilities.glblnIsDCXFile = true;
                    ZAXConverter.ExtractionType = "";
                    ZAXConverter.ExtractionMethod = "";
                    ZAXConverter.ExtractionSource = "";                    
                    break;
                case Enumerations.DCXFormatType.DataLink:
                    dcxConverter = new DataLinkDCXConverter();
                    objDCXField.Initialize(Application.StartupPath + @"\Database\DataLinkDCXFields");
                    Common.Utilities.glblnIsDCXFile = true;
                    Common.Utilities.glblnIsSummitDCXFile = true;
                    ZAXConverter.ExtractionType = "";
                    ZAXConverter.ExtractionMethod = "";
                    ZAXConverter.ExtractionSource = "";                    
                    break;
                case Enumerations.DCXFormatType.Renritia:
                    dcxConverter = new ZAXConverter();
                    objDCXField.Initialize(Application.StartupPath + @"\Database\RenritiaDCXFields");
                    Common.Utilities.glblnIsDCXFile = false;
                    ZAXConverter.ExtractionType = "";
                    ZAXConverter.ExtractionMethod = "";
                    ZAXConverter.ExtractionSource = "";                   
                    break;
                // Unlike the other cases, ZAX leaves the ZAXConverter extraction strings as they
                // were.
                case Enumerations.DCXFormatType.ZAX:
                    dcxConverter = new ZAXConverter();
                    objDCXField.Initialize(Application.StartupPath + @"\Database\ZAX");
                    Common.Utilities.glblnIsDCXFile = false;    
                    break;
            }

            // ZAX records its format on CDataZAX and every other format on CData; checkFormat gets
            // the format name in both cases.
            if (CurrentFileDCXFormat == Enumerations.DCXFormatType.ZAX)
            {
                CDataZAX.DCXFileFormat = CurrentFileDCXFormat;
                Common.Utilities.checkFormat = CurrentFileDCXFormat.ToString();
            }
            else
            {
                CData.DCXFileFormat = CurrentFileDCXFormat;
                Common.Utilities.checkFormat = CurrentFileDCXFormat.ToString();
            }

            dcxConverter.InitDCXFile(ObjdcxStream, objDCXField);  
            
            return 0;
        }

        public void CloseDCXFile()
        {
            if (dcxConverter != null)
    {
                dcxConverter.CloseDCXFile();
            }
        }


        public int ConvertDCXtoXMLDCX(ref XDCXData xdcxdata)
        {
            dcxConverter.ConvertDCXtoXMLDCX(ref xdcxdata);  
            // The caller gets xdcxdata back with XDCXFieldslist emptied, so the field list is not
            // available after conversion.
            xdcxdata.XDCXFieldslist.Clear();            
            GC.Collect();
            return 0;
        }

        /// <summary>
        /// Method is used to determine the submitted DCX file format 
        /// and in case of Raw DCX, determine the database version to use
        /// </summary>
        /// <returns>DCXFormat</returns>
        public Enumerations.DCXFormatType GetDCXFormat()
        {
            byte[] ByteArray = new byte[2];
            long offset = ObjdcxStream.GetCurrentOffset();
            isNewRenritiaHeader = false;
            string strValue = string.Empty;            

            FileInfo fileInfo =new FileInfo(ObjdcxStream.GetFileName());

            int startOffset = -1;

            if (fileInfo.Extension.ToLower() == ".zax")
            {
                startOffset = ZAXConverter.GetStartOffset(ObjdcxStream.GetFileName());
            }
            else
            {
                startOffset = ZAXConverter.GetStartOffset(ObjdcxStream.GetFileName());
            }
            // ReadByteFromStream skips startOffset bytes from the current position, which is 0
            // after Initialize. This reads the two bytes at startOffset and leaves the position
            // just past them.
            ObjdcxStream.ReadByteFromStream(startOffset, 2, ref ByteArray);   //starts from 0
            strValue = Utilities.ByteToString(ByteArray);

            // A .zdx file with "##" at the start offset is an older Renritia layout.
            if (strValue == "##" && fileInfo.Extension.ToLower() == ".zdx")
            {
                offset = startOffset;
                ObjdcxStream.SetCurrentOffset(offset);
                return Enumerations.DCXFormatType.Renritia;
            }
            if (fileInfo.Extension.ToLower() == ".zdx")
            {
                byte[] ByteArrayToStringTemp = new byte[6];
                // The skip is again relative, now from just past the first two bytes. With
                // startOffset 0 this reads bytes 2 to 7, which together with the first two bytes
                // form the eight characters compared with Filename.
                ObjdcxStream.ReadByteFromStream(startOffset, 6, ref ByteArrayToStringTemp);
                strValue += Utilities.ByteToString(ByteArrayToStringTemp); 
                if (strValue == "Filename")
                {
                    isNewRenritiaHeader = true;
                    offset = startOffset;
                    ObjdcxStream.SetCurrentOffset(offset);
                }

                // Every .zdx file is treated as Renritia whether or not the header text matches.
                return Enumerations.DCXFormatType.Renritia;
            }

            // A .zax file returns without moving the position back.
            if (fileInfo.Extension.ToLower() == ".zax")
            {
                return Enumerations.DCXFormatType.ZAX;
            }

            //RenritiaDCX are defined in previous if loop, above
            ByteArray = new byte[5];
            // Goes back to the position saved on entry, the start of the file after Initialize,
            // and reads the first five bytes; QQQZZ there marks DataLink, and anything else is
            // Advanced.
            ObjdcxStream.SetCurrentOffset(offset);
            ObjdcxStream.ReadByteFromStream(0, 5, ref ByteArray);   //starts from 0
            strValue = Utilities.ByteToString(ByteArray);

            if (strValue == "QQQZZ")
            {
                ObjdcxStream.SetCurrentOffset(offset);
                return Enumerations.DCXFormatType.DataLink;
            }

            ObjdcxStream.SetCurrentOffset(offset);
            return Enumerations.DCXFormatType.Advanced;


        }
    }
}
