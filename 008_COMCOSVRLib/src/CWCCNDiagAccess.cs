namespace COMCOSVRLib
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Coclass interface of CWCCNDiagAccessClass: its default interface ICWCCNDiagAccess (same
    /// Guid) and its default source interface.
    /// </summary>
    [ComImport]
    [Guid("15B8CBCC-C24E-11D1-A84D-00C04FD8F21A")]
    [CoClass(typeof(CWCCNDiagAccessClass))]
    public interface CWCCNDiagAccess : ICWCCNDiagAccess, DICWCCNDiagAccessEvent_Event
    {
    }
}
