/*
 * Keeps error-icon tool tips showing by checking them once a second. Each timer tick reads the
 * tool tip windows by reflection and attaches a hook to any window handle it has not seen. When a
 * hook reports mBlnTrigerRefresh, the tick drops that hook and clears then restores the control's
 * error, which builds a new tool tip. The hooks dictionary carries state between ticks, and
 * Dispose releases every hook still held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Renritia.UI
{
    /// <summary>
    /// An ErrorProvider whose tool tips keep showing. The tool tip window of each error icon is
    /// watched by an ErrorProviderNativeWindowHook; when the hook sees the tool tip stop, the
    /// error of that control is set again, which makes a new tool tip.
    /// </summary>
    public class ErrorProviderFixed : ErrorProvider
    {
        /// <summary>
        /// Ticks on the UI thread every 1000 ms, from construction until Dispose.
        /// </summary>
        private readonly Timer refreshTimer = new Timer();
        /// <summary>
        /// Holds one hook per tool tip window handle, so a handle seen again on a later tick is not
        /// hooked twice.
        /// </summary>
        private readonly Dictionary<IntPtr, ErrorProviderNativeWindowHook> hooks = new Dictionary<IntPtr, ErrorProviderNativeWindowHook>();

        public ErrorProviderFixed(IContainer container)
            : base(container)
        {
            refreshTimer.Interval = 1000;
            refreshTimer.Tick += new EventHandler(OnRefreshTimerTick);
            refreshTimer.Start();
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            try
            {
                foreach (KeyValuePair<Control, NativeWindow> item in GetToolTipWindows())
                {
                    IntPtr handle = item.Value.Handle;
                    // A window with no handle yet cannot be hooked, so it is tried again on the
                    // next tick.
                    if (handle == IntPtr.Zero)
                    {
                        continue;
                    }
                    ErrorProviderNativeWindowHook hook;
                    if (!hooks.TryGetValue(handle, out hook))
                    {
                        hook = new ErrorProviderNativeWindowHook();
                        hook.AssignHandle(handle);
                        hooks[handle] = hook;
                    }
                    else if (hook.mBlnTrigerRefresh)
                    {
                        // With the hook removed, the next tick treats the rebuilt tool tip's
                        // handle as new and hooks it.
                        hooks.Remove(handle);
                        string error = GetError(item.Key);
                        // The error text is saved before it is cleared, so the round trip through
                        // an empty error rebuilds the tool tip but keeps the same message.
                        SetError(item.Key, string.Empty);
                        SetError(item.Key, error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing internal field, is logged and ends only this
                // tick; the timer keeps running.
                Renritia.Common.ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// The tool tip windows of the error icons, by the control whose error they show. Read
        /// from the provider's own fields; none where those are not there.
        /// </summary>
        private List<KeyValuePair<Control, NativeWindow>> GetToolTipWindows()
        {
            List<KeyValuePair<Control, NativeWindow>> windows = new List<KeyValuePair<Control, NativeWindow>>();
            // If the "items" field cannot be found or read, the list comes back empty and no hooks
            // are made.
            FieldInfo itemsField = typeof(ErrorProvider).GetField("items", BindingFlags.Instance | BindingFlags.NonPublic);
            IDictionary items = itemsField == null ? null : itemsField.GetValue(this) as IDictionary;
            if (items == null)
            {
                return windows;
            }
            foreach (DictionaryEntry entry in items)
            {
                Control control = entry.Key as Control;
                object controlItem = entry.Value;
                // Controls with no current error are skipped, so their tool tips are never hooked
                // or refreshed.
                if (control == null || controlItem == null || string.IsNullOrEmpty(GetError(control)))
                {
                    continue;
                }
                FieldInfo windowField = controlItem.GetType().GetField("window", BindingFlags.Instance | BindingFlags.NonPublic);
                object errorWindow = windowField == null ? null : windowField.GetValue(controlItem);
                // Follows item.window.tipWindow; a null at any step gives no entry for that
                // control.
                FieldInfo tipField = errorWindow == null ? null : errorWindow.GetType().GetField("tipWindow", BindingFlags.Instance | BindingFlags.NonPublic);
                NativeWindow tipWindow = tipField == null ? null : tipField.GetValue(errorWindow) as NativeWindow;
                if (tipWindow != null)
                {
                    windows.Add(new KeyValuePair<Control, NativeWindow>(control, tipWindow));
                }
            }
            return windows;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                refreshTimer.Dispose();
                // ReleaseHandle detaches each hook from its window without destroying the window.
                foreach (ErrorProviderNativeWindowHook hook in hooks.Values)
                {
                    hook.ReleaseHandle();
                }
                hooks.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
