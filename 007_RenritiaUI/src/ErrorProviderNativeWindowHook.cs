/*
 * Watches a hooked window's messages and counts 0x407 messages that arrive in a row, with any
 * other message resetting the count; the fourth in a row detaches the hook and raises
 * mBlnTrigerRefresh.
 */
using System.Windows.Forms;

namespace Renritia.UI
{
    public class ErrorProviderNativeWindowHook : NativeWindow
    {
        int mInt407Count = 0;
        internal bool mBlnTrigerRefresh = false;
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x407) //Message 1031
            {
                mInt407Count++;
                if (mInt407Count > 3)
                {
                    ReleaseHandle();
                    mBlnTrigerRefresh = true;
                }
            }
            else
            {
                mInt407Count = 0;
            }
            base.WndProc(ref m);

        }
    }
}
