/*
 * Contract to open a DCX stream, convert it to XDCXData, and close.
 */
using Renritia.Document;

namespace Document
{
    public interface IDCXConverter
    {
        int InitDCXFile(DCXStream _ObjdcxStream, DCXFields _objDCXField);
        void CloseDCXFile();
        int ConvertDCXtoXMLDCX(ref XDCXData xdcxdata);
    }
}
