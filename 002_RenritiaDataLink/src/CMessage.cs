/*
 * Mutable record passed between MessageAdapter and the message types, holding the sent and
 * received LIIMSG, a status code and table, block, offset, length and model fields.
 */
using System.Windows.Forms;
using Renritia.Communication;
using COMCOSVRLib;
using Renritia.Driver;
namespace Renritia.DataLink
{
    public class CMessage
    {
        public LIIMSG RecivedMessage;
        public LIIMSG SendMessage;
        public int CCNStautus;
        public int table;
        public int block;
        public byte messageLength;
        public string modelNumber;
        public int offset;
     
    }
}
