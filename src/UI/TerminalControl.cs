using System;
using System.Drawing;
using System.Windows.Forms;

using Intel.Manageability.ACL;
using Intel.Manageability.Redirection;
using RALSATOR.AmtSpecific;
using RALSATOR.CustomCommand;
using RALSATOR.RemoteStack;
using RALSATOR.Settings;

namespace RALSATOR.UI
{
    /// <summary>
    /// The terminal of the Remote Control tab. It owns the serial-over-LAN session and shows it on
    /// a character screen (TerminalControl.Screen.cs), sends the typed keys, runs the custom
    /// commands with the SOL and IDE-R sessions they need, opens the console and IDE-R settings,
    /// and polls the power and IDE-R state for the status strip.
    /// </summary>
    public partial class TerminalControl : UserControl
    {
        #region Types

        /// <summary>
        /// The IDE-R medium a path is meant for.
        /// </summary>
        public enum RedirectionSource
        {
            CDROM,
            Floppy
        }

        /// <summary>
        /// Handles a change of the serial-over-LAN session state.
        /// </summary>
        public delegate void SOLStateChangedHandler(object sender, SOLStateChangedEventArgs args);

        #endregion

        #region Fields

        /// <summary>
        /// The key mode used when the Automatic mode cannot detect the BIOS vendor.
        /// </summary>
        public const TerminalSpecialKeyMode DefaultRealTerminalKeyMode = TerminalSpecialKeyMode.Intel;

        /// <summary>
        /// The Esc mode used when the Automatic mode cannot detect the BIOS vendor.
        /// </summary>
        public const TerminalEscapeKeyMode DefaultRealEscMode = TerminalEscapeKeyMode.SendOnce;

        private readonly AmtSystem _amtSystem;
        private readonly uint _consoleHandle;
        private readonly Form _owner;
        private readonly StatePoller _statePoller;
        private readonly TerminalKeyBuilderFactory _keyBuilderFactory;
        private readonly TerminalArea _terminalArea;
        private TerminalSpecialKeyMode _keyMode;
        private TerminalEscapeKeyMode _escMode;
        /// <summary>
        /// Resolved on the first key after the key settings change, so a BIOS detection (and its
        /// warning) happens once per change.
        /// </summary>
        private ITerminalSpecialKeyBuilder _keyBuilder;
        private FontFactory.FontDescription _fontDescription;
        private bool _solStarted;
        private bool _commandRunning;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the terminal for the console's system, with the emulation, keys and font of the
        /// console's settings, and starts polling the system's state.
        /// </summary>
        public TerminalControl(AmtModel model, uint consoleHandle, Form owner)
        {
            _amtSystem = model.AmtSystem;
            _consoleHandle = consoleHandle;
            _owner = owner;
            _keyBuilderFactory = new TerminalKeyBuilderFactory(_amtSystem);

            // The keys come from the form's tab control, which keeps the focus.
            SetStyle(ControlStyles.Selectable, false);
            // The area is as large as the screen in the chosen font; larger fonts scroll.
            AutoScroll = true;
            _terminalArea = new TerminalArea();
            BackColor = _terminalArea.BackColor;
            _terminalArea.Paint += new PaintEventHandler(this.TerminalArea_Paint);
            Controls.Add(_terminalArea);

            ResetScreen();
            RalsaTorConsoleSettings settings = XmlSettingsProvider.Instance.Settings(_consoleHandle);
            ApplySettings(settings.TerminalEmulation, settings.TerminalSpecialKeyMode, settings.TerminalEscMode, SavedFont(settings));
            _statePoller = new StatePoller(_amtSystem);
        }

        #endregion

        #region Properties and events

        /// <summary>
        /// Gets the poller of the power state and the IDE-R session.
        /// </summary>
        public StatePoller StatePoller
        {
            get { return _statePoller; }
        }

        /// <summary>
        /// Raised on the UI thread when the SOL session opens or closes.
        /// </summary>
        public event SOLStateChangedHandler SOLStateChanged;

        #endregion

        #region Settings

        /// <summary>
        /// Opens the console settings and applies the chosen emulation, keys and font to the
        /// terminal. Click handler of the Console Settings button.
        /// </summary>
        public void AmtConsoleSettingsHandler(object sender, EventArgs e)
        {
            using (AmtConsoleSettingsDialog dialog = new AmtConsoleSettingsDialog(_amtSystem.IsRealmPresented(Realm.HardwareAssetRealm), _consoleHandle))
            {
                dialog.TerminalFontDescription = _fontDescription;
                if (dialog.ShowDialog(_owner) == DialogResult.OK)
                {
                    // The dialog keeps the Esc mode in the settings only.
                    ApplySettings(dialog.TerminalType, dialog.SpecialKeyMode,
                        XmlSettingsProvider.Instance.Settings(_consoleHandle).TerminalEscMode, dialog.TerminalFontDescription);
                }
            }
        }

        /// <summary>
        /// Opens the console's default IDE-R sources. Click handler of the IDE-R Settings button.
        /// </summary>
        public void IDESettingsHandler(object sender, EventArgs e)
        {
            using (IDERedirectionSettingsDialog dialog = new IDERedirectionSettingsDialog(false, RedirectionSource.CDROM, _consoleHandle))
            {
                dialog.ShowDialog(_owner);
            }
        }

        /// <summary>
        /// Returns true when the console's default source for the medium passes the settings
        /// dialog's own check; otherwise opens that dialog and returns whether it gave a path.
        /// </summary>
        public bool CheckRedirectionSettings(IWin32Window owner, RedirectionSource source, bool required)
        {
            RalsaTorConsoleSettings settings = XmlSettingsProvider.Instance.Settings(_consoleHandle);
            bool image = source == RedirectionSource.CDROM ? settings.CDRomImageActive : settings.FloppyImageActive;
            string path = DefaultRedirectionPath(source);
            if (image ? IDERedirectionSettingsHelper.CheckImage(path, source == RedirectionSource.CDROM ? "ISO" : "IMG")
                : IDERedirectionSettingsHelper.CheckDrive(path))
            {
                return true;
            }

            using (IDERedirectionSettingsDialog dialog = new IDERedirectionSettingsDialog(required, source, _consoleHandle))
            {
                return dialog.ShowDialog(owner) == DialogResult.OK
                    && !string.IsNullOrEmpty(source == RedirectionSource.CDROM ? dialog.CDROMPath : dialog.FloppyPath);
            }
        }

        private void ApplySettings(TerminalType terminalType, TerminalSpecialKeyMode keyMode, TerminalEscapeKeyMode escMode, FontFactory.FontDescription font)
        {
            SetEmulation(terminalType);
            _keyMode = keyMode;
            _escMode = escMode;
            _keyBuilder = null;
            _fontDescription = font;
            SetFont(FontFactory.Instance.GetFont(font));
        }

        /// <summary>
        /// The factory's description of the saved font and size, or the factory's default when
        /// they are not offered.
        /// </summary>
        private static FontFactory.FontDescription SavedFont(RalsaTorConsoleSettings settings)
        {
            FontFamily family = FontFactory.Instance.GetFontFamily(settings.TerminalFontName);
            if (family != null)
            {
                foreach (FontFactory.FontDescription description in FontFactory.Instance.GetDescriptions(family))
                {
                    if (description.FontSize.ToString() == settings.TerminalFontSize)
                    {
                        return description;
                    }
                }
            }
            return FontFactory.Instance.DefaultFont;
        }

        /// <summary>
        /// The console's default source for the medium: the image or the drive, as the settings
        /// choose.
        /// </summary>
        private string DefaultRedirectionPath(RedirectionSource source)
        {
            RalsaTorConsoleSettings settings = XmlSettingsProvider.Instance.Settings(_consoleHandle);
            if (source == RedirectionSource.CDROM)
            {
                return settings.CDRomImageActive ? settings.CDRomImage : settings.CDRomDrive;
            }
            return settings.FloppyImageActive ? settings.FloppyImage : settings.FloppyDrive;
        }

        #endregion

        #region Keys

        /// <summary>
        /// Sends a typed character, encoded for the emulation, while the SOL session is open.
        /// </summary>
        public void TerminalControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!_solStarted)
            {
                return;
            }
            Send(Encode(e.KeyChar));
            e.Handled = true;
        }

        /// <summary>
        /// Sends the sequence of a special key (cursor, function, Esc, Enter, ...) in the key mode
        /// of the settings while the SOL session is open. Other keys are left to KeyPress.
        /// </summary>
        public void TerminalControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_solStarted)
            {
                return;
            }
            byte[] data = KeyBuilder.Translate(e.KeyCode, e.Alt, e.Control, e.Shift);
            if (data == null)
            {
                return;
            }
            Send(data);
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// The special-key builder for the key and Esc modes. Automatic modes are detected from the
        /// BIOS vendor; when that fails the defaults are used, with the warnings the settings ask for.
        /// </summary>
        private ITerminalSpecialKeyBuilder KeyBuilder
        {
            get
            {
                if (_keyBuilder != null)
                {
                    return _keyBuilder;
                }
                bool automatic = _keyMode == TerminalSpecialKeyMode.Automatic;
                ITerminalSpecialKeyBuilder builder = _keyBuilderFactory.GetBuilder(_keyMode);
                bool unknownBios = automatic && _keyBuilderFactory.WarnUnknownBIOS;
                bool noHardwareAssets = automatic && _keyBuilderFactory.WarnHardwareAssetsNotAvailable;
                TerminalEscapeKeyMode escMode = _escMode;
                if (escMode == TerminalEscapeKeyMode.Automatic)
                {
                    escMode = _keyBuilderFactory.DetectEscMode();
                    noHardwareAssets |= _keyBuilderFactory.WarnHardwareAssetsNotAvailable;
                }
                builder.SendEscTwice = escMode == TerminalEscapeKeyMode.SendTwice;
                _keyBuilder = builder;

                RalsaTorConsoleSettings settings = XmlSettingsProvider.Instance.Settings(_consoleHandle);
                if (unknownBios && settings.TerminalWarnOnUnknownBIOS)
                {
                    ShowMessage(_owner, ErrorMessagesResourceProxy.Instance.GetResourceString("AMTConsoleControl_errUnknownBIOS"), MessageBoxIcon.Warning);
                }
                if (noHardwareAssets && settings.TerminalWarnHardwareAssetUnavailalbe)
                {
                    ShowMessage(_owner, ErrorMessagesResourceProxy.Instance.GetResourceString("AMTConsoleControl_errHardwareAssetsNotAvailable"), MessageBoxIcon.Warning);
                }
                return _keyBuilder;
            }
        }

        private void Send(byte[] data)
        {
            try
            {
                _amtSystem.Write(data);
            }
            catch (AmtRedirectionException)
            {
                // AmtSystem has logged it: the device no longer holds the session, so it is closed here too.
                StopSOL();
            }
        }

        #endregion

        #region Sessions and commands

        /// <summary>
        /// Runs a custom command: confirms its IDE-R paths (the command's override, the console's
        /// defaults, or asking), opens the SOL and IDE-R sessions it uses, and sends it with the
        /// polled power state. Returns whether it succeeded; the out paths are the override paths
        /// chosen while confirming, or null.
        /// </summary>
        public bool CustomCommand(Form owner, XmlNodeCmd cmd, string commandName, out string newCdPath, out string newFloppyPath)
        {
            newCdPath = null;
            newFloppyPath = null;
            clsCustomCommand command = new clsCustomCommand(cmd);
            CalteRixLogWriter.Instance.WriteLog("Custom command: " + commandName);
            _commandRunning = true;
            try
            {
                if (!IDERedirectionSettingsHelper.ConfirmRedirectionPaths(owner, this, command, _consoleHandle, out newCdPath, out newFloppyPath))
                {
                    return false;
                }
                if (command.UseSOL && !_solStarted)
                {
                    StartSOL();
                }
                if (command.IsUseIDER() || command.IsGeneralUseRedirection())
                {
                    // A running session still holds the media of an earlier command.
                    _amtSystem.StopRedirection();
                    _amtSystem.StartRedirect(
                        RedirectionPath(RedirectionSource.Floppy, command.cmdIsFloppyPathOverride, command.cmdIDERFloppyPath),
                        RedirectionPath(RedirectionSource.CDROM, command.cmdIsCDPathOverride, command.cmdIDERCDPath));
                }
                command.ExecuteCommand(_amtSystem, _statePoller.PowerState);
                return true;
            }
            catch (AmtRedirectionException e)
            {
                ShowError(owner, e.ErrorType == AmtRedirectionException.ErrorSource.SOL ? "AMTConsoleControl_errSOLFailed" : "AMTConsoleControl_errIDERFailed", e);
                return false;
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                ShowError(owner, "AMTConsoleControl_errCommandFailed", e);
                return false;
            }
            finally
            {
                _commandRunning = false;
            }
        }

        /// <summary>
        /// Whether the terminal may be closed: not while a command is being sent.
        /// </summary>
        public bool RequestDispose()
        {
            return !_commandRunning;
        }

        /// <summary>
        /// Stops the polling and closes the terminal's SOL and IDE-R sessions.
        /// </summary>
        public void DisposeTerminal()
        {
            _statePoller.Stop();
            StopSOL();
            try
            {
                _amtSystem.StopRedirection();
            }
            catch (AmtRedirectionException)
            {
                // Logged by AmtSystem; the console closes anyway.
            }
        }

        /// <summary>
        /// The path redirected for a medium: the command's override or the console's default, or
        /// empty (the medium is left out) when it fails the helper's check.
        /// </summary>
        private string RedirectionPath(RedirectionSource source, bool isOverride, string overridePath)
        {
            string path = isOverride ? overridePath : DefaultRedirectionPath(source);
            return IDERedirectionSettingsHelper.CheckCustomRedirectionSettings(source, path) ? path : string.Empty;
        }

        /// <summary>
        /// Opens the SOL session on a cleared screen; from now on the device's output is shown.
        /// </summary>
        private void StartSOL()
        {
            ResetScreen();
            _amtSystem.OnSOLStatusChange += new EventHandler<SOLEventArgs>(this.AmtSystem_OnSOLStatusChange);
            try
            {
                _amtSystem.StartSOL();
            }
            catch
            {
                _amtSystem.OnSOLStatusChange -= new EventHandler<SOLEventArgs>(this.AmtSystem_OnSOLStatusChange);
                throw;
            }
            _solStarted = true;
            OnSOLStateChanged(true);
        }

        private void StopSOL()
        {
            if (!_solStarted)
            {
                return;
            }
            _solStarted = false;
            try
            {
                _amtSystem.OnSOLStatusChange -= new EventHandler<SOLEventArgs>(this.AmtSystem_OnSOLStatusChange);
                _amtSystem.StopSOL();
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }
            OnSOLStateChanged(false);
            _terminalArea.Invalidate();
        }

        /// <summary>
        /// Bytes from the device, on the library's thread.
        /// </summary>
        private void AmtSystem_OnSOLStatusChange(object sender, SOLEventArgs e)
        {
            ProcessReceived(e.Data);
        }

        private void OnSOLStateChanged(bool enabled)
        {
            SOLStateChangedHandler handler = SOLStateChanged;
            if (handler != null)
            {
                handler(this, new SOLStateChangedEventArgs(enabled));
            }
        }

        private void ShowError(IWin32Window owner, string messageKey, Exception e)
        {
            ShowMessage(owner, ErrorMessagesResourceProxy.Instance.Format(messageKey, e.GetBaseException().Message), MessageBoxIcon.Error);
        }

        private void ShowMessage(IWin32Window owner, string message, MessageBoxIcon icon)
        {
            MessageBox.Show(owner, message, AmtConsole.GetMessageBoxCaption(_consoleHandle), MessageBoxButtons.OK, icon);
        }

        #endregion
    }
}
