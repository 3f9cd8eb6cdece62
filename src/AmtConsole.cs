/*
 * Keeps a process-wide table of console instances keyed by numeric handles, and exposes open,
 * login, close, theme and brand calls that return AmtConsoleErrors codes as uint. ConsoleOpen must
 * run first to obtain a handle. Every other method that takes a handle checks the table under the
 * shared lock and returns InvalidParam when the handle is unknown. Exceptions are logged and
 * turned into error codes rather than thrown. ConsoleClose closes an instance and drops it, while
 * ConsoleRemoveHandle drops it without closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RALSATOR
{
    public class AmtConsole
    {
        /// <summary>
        /// Static, so it is shared by all AmtConsole objects; every read and write happens inside
        /// lock(_locker).
        /// </summary>
        private readonly static Dictionary<uint, AmtConsoleInstance> _activeForms;
        /// <summary>
        /// Last handle handed out; only GenerateHandle changes it, and only while holding the lock.
        /// </summary>
        private static uint _currentHandle = 0;
        private readonly static object _locker;

        static AmtConsole()
        {
            _locker = new object();
            _activeForms = new Dictionary<uint, AmtConsoleInstance>();
            // The constructed object is not kept; it is created once, when the type is first used,
            // before any handle exists.
            new ResourceInitializer();
        }

        public static string GetBrand(uint handle)
        {
            // Default brand, returned for unknown handles and when the instance lookup throws.
            string result = "Calterix";

            try
            {
                lock (_locker)
                {
                    if (!_activeForms.ContainsKey(handle))
                    {
                        return result;
                    }

                    result = _activeForms[handle].GetBrand();
                }
            }
            catch (Exception ex)
            {
                CalteRixLogWriter.Instance.WriteLog(ex);
            }

            return result;
        }

        public static string GetMessageBoxCaption(uint handle)
        {
            // The localized caption resource is a format string into which the handle's brand is
            // put; an unknown handle gets the default brand.
            return UI.ResourceFormatHelper.TryFormat(UI.ErrorMessagesResourceProxy.Instance.GetResourceString("AMTConsole_errCaption"), GetBrand(handle));
        }

        public uint ConsoleOpen(string settingsFileName, uint notifyWnd, uint notifyMessage, out uint handle, string brand)
        {
            // The handle is reserved before the instance is built; if the constructor or Add
            // throws, the out value is reset to 0 so callers do not keep a handle that was never
            // registered.
            handle = GenerateHandle();

            try
            {
                lock (_locker)
                {
                    _activeForms.Add(handle, new AmtConsoleInstance(settingsFileName, (IntPtr)(long)notifyWnd, notifyMessage, brand));
                }
            }
            catch (Exception ex)
            {
                handle = 0;
                CalteRixLogWriter.Instance.WriteLog(ex);
                return (uint)AmtConsoleErrors.ConsoleError;
            }

            return (uint)AmtConsoleErrors.NoError;
        }

        public uint ConsoleLogin(uint handle, string host, string user, string password, string domain, string certificateFileName, string certificatePassword, string certificateThumbprint, uint flags)
        {
            try
            {
                lock (_locker)
                {
                    if (!_activeForms.ContainsKey(handle))
                    {
                        return (uint)AmtConsoleErrors.InvalidParam;
                    }

                    // Visual styles and the certificate hook are set up before the instance logs
                    // in; the whole login runs inside the lock, so other handle calls wait until
                    // it returns.
                    Application.EnableVisualStyles();
                    CertificateHook.Init();
                    return (uint)(_activeForms[handle].Login(host, user, password, domain, certificateFileName, certificatePassword, certificateThumbprint, flags, handle));
                }
            }
            catch (Exception ex)
            {
                CalteRixLogWriter.Instance.WriteLog(ex);
                return (uint)AmtConsoleErrors.ConsoleError;
            }            
        }

        public uint ConsoleConnectionProps(ref string description, ref string host, ref string user, ref string password, ref string domain, ref string certificateFileName, ref string certificatePassword, ref string certificateThumbprint, ref uint flags, bool hideConnectionTab, string brand)
        {
            // Works without any handle: Application.Run runs the dialog in its own message loop
            // and returns when the dialog closes. The ref arguments are overwritten only on OK; on
            // any other result they keep the caller's values and UserCanceled is returned.
            Application.EnableVisualStyles();
            var dlg = new UI.AmtConsoleLogin(new System.Net.NetworkCredential(user, password, domain), description, host, certificateFileName, certificatePassword, certificateThumbprint, (RemoteStack.AmtAuthFlags)flags, hideConnectionTab, brand);

            Application.Run(dlg);

            if (dlg.DialogResult != DialogResult.OK)
            {
                return (uint)AmtConsoleErrors.UserCanceled;
            }

            description = dlg.Description;
            host = dlg.Host;
            user = dlg.Credentials.UserName;
            password = dlg.Credentials.Password;
            domain = dlg.Credentials.Domain;
            certificateFileName = dlg.CertFileName;
            certificatePassword = dlg.CertPassword;
            certificateThumbprint = dlg.CertThumbpring;
            flags = dlg.Flags;

            dlg.Dispose();
            return (uint)(AmtConsoleErrors.NoError);
        }

        private static uint GenerateHandle()
        {
            lock (_locker)
            {
                // Pre-increments until it finds a number that is not in the table; e.g. with the
                // counter at uint.MaxValue and handles 0 and 1 still open, it wraps to 0, skips 0
                // and 1 and returns 2.
                while (_activeForms.ContainsKey(++_currentHandle)) { }

                return _currentHandle;
            }
        }

        public uint ConsoleClose(uint handle)
        {
            try
            {
                lock (_locker)
                {
                    if (!_activeForms.ContainsKey(handle))
                    {
                        return (uint)AmtConsoleErrors.InvalidParam;
                    }

                    // Whatever code Close returns, the handle is removed and that code is passed
                    // back; if Close throws, Remove is not reached, the handle stays registered
                    // and ConsoleIsStillRunning is returned.
                    AmtConsoleErrors result = _activeForms[handle].Close();
                    _activeForms.Remove(handle);
                    return (uint)result;
                }
            }
            catch (Exception ex)
            {
                CalteRixLogWriter.Instance.WriteLog(ex);
                return (uint)AmtConsoleErrors.ConsoleIsStillRunning;
            }
        }

        public static uint ConsoleRemoveHandle(uint handle)
        {
            try
            {
                lock (_locker)
                {
                    // Drops the table entry without calling Close on the instance.
                    if (!_activeForms.ContainsKey(handle))
                    {
                        return (uint)AmtConsoleErrors.InvalidParam;
                    }

                    _activeForms.Remove(handle);
                    return (uint)AmtConsoleErrors.NoError;
                }
            }
            catch (Exception ex)
            {
                CalteRixLogWriter.Instance.WriteLog(ex);
                return (uint)AmtConsoleErrors.ConsoleIsStillRunning;
            }
        }

        public uint ConsoleSetTheme(uint handle, uint theme)
        {
            uint res = (uint)AmtConsoleErrors.NoError;
            try
            {
                // The lock covers only the existence check; the theme is applied through
                // ThemeManager outside it.
                lock (_locker)
                {
                    if (!_activeForms.ContainsKey(handle))
                    {
                        return (uint)AmtConsoleErrors.InvalidParam;
                    }
                }
                // Enum.ToObject turns the raw number into the enum type and Enum.Parse reads its
                // name back; ArgumentExceptions from these calls or from SetUiTheme become
                // InvalidParam, and any other exception becomes ConsoleIsStillRunning.
                UI.AmtUiTheme amtTheme = (UI.AmtUiTheme)Enum.ToObject(typeof(UI.AmtUiTheme), theme);
                Enum.Parse(typeof(UI.AmtUiTheme), amtTheme.ToString());
                ThemeManager.Instance.SetUiTheme(handle, amtTheme);
            }
            catch (ArgumentNullException exception)
            {
                res = (uint)AmtConsoleErrors.InvalidParam;
                CalteRixLogWriter.Instance.WriteLog(exception);
            }
            catch (ArgumentException exception)
            {
                res = (uint)AmtConsoleErrors.InvalidParam;
                CalteRixLogWriter.Instance.WriteLog(exception);
            }
            catch (Exception ex)
            {
                res = (uint)AmtConsoleErrors.ConsoleIsStillRunning;
                CalteRixLogWriter.Instance.WriteLog(ex);
            }
            return res;
        }
    }
}
