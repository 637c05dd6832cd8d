using System.Windows.Forms;
using System.Data.SQLite;
using Renritia.Common;

namespace Renritia.UI
{
   class MessageFilter : IMessageFilter
    {
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
                // 0x0100 is WM_KEYDOWN. Returning true swallows F1, so no control or main-form
                // shortcut receives it.
                if (m.Msg == 0x0100 && (int)m.WParam == (int)Keys.F1)
                {
                    //Get help topic based on current form instance
                    HelpUtility.ProcessHelpRequest(Control.FromHandle(m.HWnd));

                    // Prevent main form shortcut pre-processing
                    return true;
                }
                return false;

        }
    }
}
