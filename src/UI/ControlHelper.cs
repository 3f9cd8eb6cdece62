using System;
using System.Windows.Forms;

namespace RALSATOR.UI
{
    public class ControlHelper
    {
        public static void SafeInvoke(Control control, Delegate method) 
        {
            // A disposing or disposed control is skipped silently, since Invoke on it would throw;
            // so is one whose handle is gone while another thread owns it (Mono still asks for Invoke).
            if (control.Disposing || control.IsDisposed || (control.InvokeRequired && !control.IsHandleCreated))
            {
                return;
            }
            if (control.InvokeRequired)
            {
                // Blocks until the delegate has run on the control's thread.
                control.Invoke(method);
            }
            else
            {
                if (method != null)
                {
                    // Already on the owner thread, so the delegate is called directly; a null
                    // delegate is ignored.
                    method.Method.Invoke(method.Target, (object[])null);
                }
            }
        }
         
        public static void SafeInvoke(Control control, Delegate method, params object[] args)
        {
            if (control.Disposing || control.IsDisposed || (control.InvokeRequired && !control.IsHandleCreated))
            {
                return;
            }
            if (control.InvokeRequired)
            {
                control.Invoke(method, args);
            }
            else
            {
                if (method != null)
                {
                    method.Method.Invoke(method.Target, args);
                }
            }
        }
    }
}
