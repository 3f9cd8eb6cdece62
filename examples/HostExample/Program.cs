using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RALSATOR;

namespace HostExample
{
    /// <summary>
    /// A host program of the console: asks for the connection properties, opens a console, logs in
    /// with the values the dialog returned and closes the console once its window is closed.
    /// </summary>
    public static class Program
    {
        private const string Brand = "Calterix";

        /// <summary>
        /// Usage: HostExample.exe [host [user [settings file]]]. The settings file defaults to
        /// ConsoleSettings.xml beside the program. Returns the first code other than NoError.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            string description = "Device";
            string host = args.Length > 0 ? args[0] : "";
            string user = args.Length > 1 ? args[1] : "";
            string settingsFile = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConsoleSettings.xml");
            string password = "";
            string domain = "";
            string certificateFile = "";
            string certificatePassword = "";
            string certificateThumbprint = "";
            uint flags = 0;
            uint handle;

            AmtConsole console = new AmtConsole();
            uint result = console.ConsoleConnectionProps(ref description, ref host, ref user, ref password, ref domain,
                ref certificateFile, ref certificatePassword, ref certificateThumbprint, ref flags, false, Brand);
            if (result != (uint)AmtConsoleErrors.NoError)
            {
                return (int)result;
            }

            result = console.ConsoleOpen(settingsFile, 0, 0, out handle, Brand);
            if (result != (uint)AmtConsoleErrors.NoError)
            {
                return (int)result;
            }

            result = console.ConsoleLogin(handle, host, user, password, domain, certificateFile, certificatePassword, certificateThumbprint, flags);
            if (result == (uint)AmtConsoleErrors.NoError)
            {
                // The console window runs on a thread of its own and opens once ConsoleLogin has
                // returned. Without a window to receive the notify message, the host waits until it
                // has opened and no window of the process is open any more.
                SpinWait.SpinUntil(() => Application.OpenForms.Count > 0, 10000);
                while (Application.OpenForms.Count > 0)
                {
                    Thread.Sleep(500);
                }
            }

            uint closeResult = console.ConsoleClose(handle);
            return (int)(result != (uint)AmtConsoleErrors.NoError ? result : closeResult);
        }
    }
}
