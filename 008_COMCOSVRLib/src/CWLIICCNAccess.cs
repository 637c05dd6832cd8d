namespace COMCOSVRLib
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Coclass interface of CWLIICCNAccessClass: its default interface ICWCCNAccess (same Guid)
    /// and its default source interface.
    /// </summary>
    [ComImport]
    [Guid("614AF276-9C98-11D1-A839-00C04FD8F21A")]
    [CoClass(typeof(CWLIICCNAccessClass))]
    public interface CWLIICCNAccess : ICWCCNAccess, DICWCCNAccessUnsolEvent_Event
    {
    }
}
