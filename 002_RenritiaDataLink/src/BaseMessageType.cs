/*
 * Abstract base for a message protocol: each subclass reads, writes and polls CMessage objects,
 * and all share the three status code constants declared here.
 */
using COMCOSVRLib;
namespace Renritia.DataLink
{
    public abstract class BaseMessageType
    {
        protected internal const int CCNACCESS_SUCCESS = 0x7531;
        protected internal const int CCNACCESS_SUCCESS_RESPPENDING = 0x7533;  
        protected internal const int CCNACCESS_ERROR_RETRIESEXH = 0x7552;

        public abstract CMessage ReadMessage(CMessage ipCMessage);
        public abstract CMessage WriteMessage(CMessage ipCMessage);
        public abstract bool PollMessage(out CMessage cMessage);
    }
}
