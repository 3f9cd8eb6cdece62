using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using RALSATOR.RemoteStack;
using RALSATOR.UI;

namespace RALSATOR
{
    /// <summary>
    /// One console session behind a handle of AmtConsole: its settings file, brand and host
    /// notification, the login dialog, and the main console window, which runs on a UI thread of
    /// its own.
    /// </summary>
    public class AmtConsoleInstance
    {
        private readonly string _settingsFileName;
        private readonly IntPtr _notifyWnd;
        private readonly uint _notifyMessage;
        private readonly string _brand;
        private uint _handle;
        private volatile AmtConsoleControl _console;
        private Thread _consoleThread;
        private volatile bool _loaded;
        private volatile bool _closeRequested;

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <param name="settingsFileName">The console's settings file; its folder also holds the custom commands.</param>
        /// <param name="notifyWnd">Host window told when the console window closes by itself, or zero.</param>
        /// <param name="notifyMessage">The message posted to notifyWnd.</param>
        /// <param name="brand">Text put into captions and titles.</param>
        public AmtConsoleInstance(string settingsFileName, IntPtr notifyWnd, uint notifyMessage, string brand)
        {
            _settingsFileName = settingsFileName;
            _notifyWnd = notifyWnd;
            _notifyMessage = notifyMessage;
            _brand = brand;
        }

        /// <summary>
        /// The handle AmtConsole gave this console, known from Login on.
        /// </summary>
        public uint Handle
        {
            get { return _handle; }
        }

        /// <summary>
        /// The brand text given to ConsoleOpen.
        /// </summary>
        public string GetBrand()
        {
            return _brand;
        }

        /// <summary>
        /// Shows the login dialog in its own message loop on the calling thread and returns when
        /// it closes: NoError once logged in (the console window is open then), else UserCanceled.
        /// </summary>
        public AmtConsoleErrors Login(string host, string user, string password, string domain, string certificateFileName, string certificatePassword, string certificateThumbprint, uint flags, uint handle)
        {
            _handle = handle;
            AmtConsoleLogin dialog = new AmtConsoleLogin(new NetworkCredential(user, password, domain), host, certificateFileName, certificatePassword,
                certificateThumbprint, (AmtAuthFlags)flags, _settingsFileName, this);
            Application.Run(dialog);
            // Under Mono the dialog's Application.ExitThread leaves a quit message behind, which
            // would end the next message loop of this thread at once.
            Application.DoEvents();

            AmtConsoleErrors result = dialog.DialogResult == DialogResult.OK ? AmtConsoleErrors.NoError : AmtConsoleErrors.UserCanceled;
            dialog.Dispose();
            return result;
        }

        /// <summary>
        /// Called by the login dialog once logged in: opens the console window for the system on a
        /// new UI thread and returns when the window's handle exists.
        /// </summary>
        public void OnLoggedIn(AmtSystem system)
        {
            _loaded = false;
            _closeRequested = false;
            using (ManualResetEvent created = new ManualResetEvent(false))
            {
                _consoleThread = new Thread(() => RunConsole(system, created));
                _consoleThread.SetApartmentState(ApartmentState.STA);
                _consoleThread.Start();
                created.WaitOne();
            }
        }

        /// <summary>
        /// Closes the console window on its own thread and returns NoError once it is closed, or
        /// when none is open. Throws while the window is still loading or when it refuses to close
        /// because a job still runs; AmtConsole then keeps the handle and reports
        /// ConsoleIsStillRunning.
        /// </summary>
        public AmtConsoleErrors Close()
        {
            AmtConsoleControl console = _console;
            if (console == null)
            {
                return AmtConsoleErrors.NoError;
            }

            _closeRequested = true;
            bool closed = false;
            // A window still loading waits for AmtConsole's lock, which the caller holds, so it is
            // asked only once its Load has run.
            if (_loaded)
            {
                console.Invoke(new MethodInvoker(() =>
                {
                    FormClosedEventHandler onClosed = (sender, e) => closed = true;
                    console.FormClosed += onClosed;
                    console.Close();
                    console.FormClosed -= onClosed;
                }));
            }

            if (!closed)
            {
                _closeRequested = false;
                throw new InvalidOperationException("The console window of handle " + _handle + " is still running.");
            }

            _consoleThread.Join();
            return AmtConsoleErrors.NoError;
        }

        private void RunConsole(AmtSystem system, ManualResetEvent created)
        {
            AmtConsoleControl console;
            try
            {
                console = new AmtConsoleControl(_handle, _settingsFileName, system);
                console.Load += delegate { _loaded = true; };
                // Close invokes onto this thread, which needs the window's handle.
                IntPtr windowHandle = console.Handle;
                _console = console;
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                return;
            }
            finally
            {
                created.Set();
            }

            // The window's FormClosed ends this loop with Application.ExitThread.
            Application.Run(console);
            _console = null;

            if (!_closeRequested && _notifyWnd != IntPtr.Zero)
            {
                NotifyHost();
            }
        }

        /// <summary>
        /// Tells the host window that the console window closed: its message, with the console
        /// handle as wParam. Where there is no user32 (Mono) this only logs.
        /// </summary>
        private void NotifyHost()
        {
            try
            {
                PostMessage(_notifyWnd, _notifyMessage, (IntPtr)_handle, IntPtr.Zero);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }
        }
    }
}
