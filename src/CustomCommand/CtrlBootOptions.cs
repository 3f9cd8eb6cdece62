/*
 * Presents the boot options as seven check boxes and the firmware verbosity as four radio buttons.
 * Whether each one is enabled depends on the current capabilities and on whether the current
 * command is PowerDown. The BootCapabilities setter, Reset and OnLoad all reapply that state
 * through UpdateControls, which also clears any choice that becomes disabled.
 * SetCurrentBootOptions copies flags into the enabled controls only, so it should run after
 * capabilities and the command are set. GetBootOptions reads the controls back into flags and a
 * verbosity value. Every check change raises BootOptionsChanged.
 */
using RALSATOR.RemoteStack;
using Intel.Manageability.BootControl;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using RALSATOR.UI;

namespace RALSATOR.CustomCommand
{
    public partial class CtrlBootOptions : UserControl
    {
        public delegate void BootOptionsChangedHandler(object sender, EventArgs args);
        /// <summary>
        /// Raised for every CheckedChanged, including changes made by code: UpdateControls clearing
        /// a box, SetCurrentBootOptions, or a radio button unchecking its siblings. One user action
        /// can therefore raise it more than once.
        /// </summary>
        public event BootOptionsChangedHandler BootOptionsChanged;

        // initialize default capabilities - everything is supported
        private BootCapabilities _defaultCapabilities = new BootCapabilities
        {
            ConfigurationDataReset = true,
            FirmwareVerbosityQuiet = true,
            FirmwareVerbosityScreenBlank = true,
            FirmwareVerbosityVerbose = true,
            ForceProgressEvents = true,
            LockKeyboard = true,
            LockPowerButton = true,
            LockResetButton = true,
            LockSleepButton = true,
            UserPasswordBypass = true,
        };

        // current capabilities
        private BootCapabilities _capabilities;
        /// <summary>
        /// This property is write-only. A null value falls back to the all-supported defaults, and
        /// the new value is applied to the controls at once.
        /// </summary>
        public BootCapabilities BootCapabilities
        {
            set
            {
                if (value == null)
                    _capabilities = _defaultCapabilities;
                else
                    _capabilities = value;

                UpdateControls();
            }
        }

        public CtrlBootOptions()
        {
            // Set before any UpdateControls call, so OnLoad or Reset never reads a null
            // _capabilities.
            _capabilities = _defaultCapabilities;

            InitializeComponent();

            // Resource lookup is skipped when the host process is named devenv, which keeps the
            // designer from needing the resource proxy.
            if (Process.GetCurrentProcess().ProcessName != "devenv")
                LocalizeControls();
        }

        /// <summary>
        /// A check box stays enabled only if its capability is true and the command is not
        /// PowerDown. Disabled boxes are also unchecked, so GetBootOptions cannot report an option
        /// that is unavailable. For example, under PowerDown all seven end up disabled and cleared.
        /// </summary>
        private void UpdateBootOptionsControls()
        {
            Dictionary<CheckBox, bool> states = new Dictionary<CheckBox, bool>();
            bool powerdown = m_eCurrentCommand == RemoteControlCommand.PowerDown;

            states.Add(_chbLockKeyboard, _capabilities.LockKeyboard && !powerdown);
            states.Add(_chbLockPowerBt, _capabilities.LockPowerButton && !powerdown);
            states.Add(_chbLockResetBt, _capabilities.LockResetButton && !powerdown);
            states.Add(_chbLockSleepBt, _capabilities.LockSleepButton && !powerdown);
            states.Add(_chbUserPass, _capabilities.UserPasswordBypass && !powerdown);
            states.Add(_chbForcedEvents, _capabilities.ForceProgressEvents && !powerdown);
            states.Add(_chbDataReset, _capabilities.ConfigurationDataReset && !powerdown);

            foreach (KeyValuePair<CheckBox, bool> pair in states)
            {
                if (pair.Value == true)
                {
                    pair.Key.Enabled = true;
                }
                else
                {
                    pair.Key.Enabled = false;
                    // If the box was checked, this raises BootOptionsChanged.
                    pair.Key.Checked = false;
                }
            }
        }

        /// <summary>
        /// Default depends only on PowerDown, and the other three radio buttons also need their
        /// capability. For example, if capabilities arrive with FirmwareVerbosityQuiet false while
        /// Quiet is selected, Quiet is disabled and cleared, nothing stays checked, and Default
        /// gets selected. Under PowerDown every radio button is disabled, Default is set unchecked,
        /// and nothing is selected.
        /// </summary>
        private void UpdateFirmwareVerbosityControls()
        {
            Dictionary<RadioButton, bool> states = new Dictionary<RadioButton, bool>();
            bool powerdown = m_eCurrentCommand == RemoteControlCommand.PowerDown;
            RadioButton checkedRadio = null;

            states.Add(_rbVerbosityDefault, !powerdown);
            states.Add(_rbVerbosityScreenBlank, _capabilities.FirmwareVerbosityScreenBlank && !powerdown);
            states.Add(_rbVerbosityQuiet, _capabilities.FirmwareVerbosityQuiet && !powerdown);
            states.Add(_rbVerbosityVerbose, _capabilities.FirmwareVerbosityVerbose && !powerdown);

            foreach (KeyValuePair<RadioButton, bool> pair in states)
            {
                if (pair.Value == true)
                {
                    pair.Key.Enabled = true;
                }
                else
                {
                    pair.Key.Enabled = false;
                    pair.Key.Checked = false;
                }

                // This test runs after a possible clear, so a disabled radio button never counts
                // as the selection.
                if (pair.Key.Checked)
                    checkedRadio = pair.Key;
            }

            // Default is checked only when it is enabled; otherwise no verbosity remains selected.
            if (null == checkedRadio)
                _rbVerbosityDefault.Checked = _rbVerbosityDefault.Enabled;
        }

        private void UpdateControls()
        {
            UpdateBootOptionsControls();
            UpdateFirmwareVerbosityControls();
        }

        /// <summary>
        /// Reapplies capabilities and the command once the control loads, covering values set
        /// before that point.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateControls();
        }

        public void LocalizeControls()
        {
            WinFormsResourceProxy resourceProxy = WinFormsResourceProxy.Instance;
            resourceProxy.SetString(_gbBootOptions);
            resourceProxy.SetString(_chbDataReset);
            resourceProxy.SetString(_chbForcedEvents);
            resourceProxy.SetString(_chbLockKeyboard);
            resourceProxy.SetString(_chbLockPowerBt);
            resourceProxy.SetString(_chbLockResetBt);
            resourceProxy.SetString(_chbLockSleepBt);
            resourceProxy.SetString(_chbUserPass);
            resourceProxy.SetString(_lbAdvancedOptions);
            resourceProxy.SetString(_lbCommentConfigReset);
            resourceProxy.SetString(_lbCommentForcedProgressEvent);
            resourceProxy.SetString(_lbCommentUserPass);
            resourceProxy.SetString(_lbFirmwareVerbosity);
            resourceProxy.SetString(_lbLock);
            resourceProxy.SetString(_rbVerbosityDefault);
            resourceProxy.SetString(_rbVerbosityQuiet);
            resourceProxy.SetString(_rbVerbosityScreenBlank);
            resourceProxy.SetString(_rbVerbosityVerbose);
        }

        /// <summary>
        /// Each flag is set or cleared to match its check box, and any other bits in BootOptions
        /// pass through unchanged. For example, an incoming LockKeyboard with only Lock Power
        /// button checked comes back as LockPowerButton. Verbosity takes the first checked radio
        /// button in the order Default, Quiet, ScreenBlank, Verbose, and becomes Unknown when none
        /// is checked.
        /// </summary>
        public void GetBootOptions(ref BootOptionsFlags BootOptions, ref FirmwareVerbosityEnum Verbosity)
        {
            if (_chbLockKeyboard.Checked)
                BootOptions |= BootOptionsFlags.LockKeyboard;
            else
                BootOptions &= ~BootOptionsFlags.LockKeyboard;

            if (_chbLockPowerBt.Checked)
                BootOptions |= BootOptionsFlags.LockPowerButton;
            else
                BootOptions &= ~BootOptionsFlags.LockPowerButton;

            if (_chbLockResetBt.Checked)
                BootOptions |= BootOptionsFlags.LockResetButton;
            else
                BootOptions &= ~BootOptionsFlags.LockResetButton;

            if (_chbLockSleepBt.Checked)
                BootOptions |= BootOptionsFlags.LockSleepButton;
            else
                BootOptions &= ~BootOptionsFlags.LockSleepButton;

            if (_chbUserPass.Checked)
                BootOptions |= BootOptionsFlags.UserPasswordBypass;
            else
                BootOptions &= ~BootOptionsFlags.UserPasswordBypass;

            if (_chbDataReset.Checked)
                BootOptions |= BootOptionsFlags.OptInConfigurationDataReset;
            else
                BootOptions &= ~BootOptionsFlags.OptInConfigurationDataReset;

            if (_chbForcedEvents.Checked)
                BootOptions |= BootOptionsFlags.ForceProgressEvents;
            else
                BootOptions &= ~BootOptionsFlags.ForceProgressEvents;

            if (_rbVerbosityDefault.Checked)
                Verbosity = FirmwareVerbosityEnum.Default;
            else if (_rbVerbosityQuiet.Checked)
                Verbosity = FirmwareVerbosityEnum.Quiet;
            else if (_rbVerbosityScreenBlank.Checked)
                Verbosity = FirmwareVerbosityEnum.ScreenBlank;
            else if (_rbVerbosityVerbose.Checked)
                Verbosity = FirmwareVerbosityEnum.Verbose;
            else
                Verbosity = FirmwareVerbosityEnum.Unknown;
        }

        /// <summary>
        /// A disabled box is left as it is. Since UpdateControls already cleared it, requested
        /// options that are unsupported or blocked by PowerDown are dropped.
        /// </summary>
        private void SetCheckBox(CheckBox chk, bool value)
        {
            if (chk.Enabled)
                chk.Checked = value;
        }

        /// <summary>
        /// This is the radio counterpart of SetCheckBox. A disabled radio button cannot be
        /// selected, so an earlier selection stays when the requested one is unavailable.
        /// </summary>
        private void SetRadioButton(RadioButton rb, bool value)
        {
            if (rb.Enabled)
                rb.Checked = value;
        }

        public void SetCurrentBootOptions(BootOptionsFlags bootoptions, FirmwareVerbosityEnum verbosity)
        {
            // A box is checked only when its whole flag value is present in bootoptions.
            SetCheckBox(_chbLockKeyboard, (bootoptions & BootOptionsFlags.LockKeyboard) == BootOptionsFlags.LockKeyboard);
            SetCheckBox(_chbLockPowerBt, (bootoptions & BootOptionsFlags.LockPowerButton) == BootOptionsFlags.LockPowerButton);
            SetCheckBox(_chbLockResetBt, (bootoptions & BootOptionsFlags.LockResetButton) == BootOptionsFlags.LockResetButton);
            SetCheckBox(_chbLockSleepBt, (bootoptions & BootOptionsFlags.LockSleepButton) == BootOptionsFlags.LockSleepButton);
            SetCheckBox(_chbUserPass, (bootoptions & BootOptionsFlags.UserPasswordBypass) == BootOptionsFlags.UserPasswordBypass);
            SetCheckBox(_chbDataReset, (bootoptions & BootOptionsFlags.OptInConfigurationDataReset) == BootOptionsFlags.OptInConfigurationDataReset);
            SetCheckBox(_chbForcedEvents, (bootoptions & BootOptionsFlags.ForceProgressEvents) == BootOptionsFlags.ForceProgressEvents);

            switch (verbosity)
            {
                case FirmwareVerbosityEnum.Default:
                    SetRadioButton(_rbVerbosityDefault, true);
                    break;
                case FirmwareVerbosityEnum.ScreenBlank:
                    SetRadioButton(_rbVerbosityScreenBlank, true);
                    break;
                case FirmwareVerbosityEnum.Quiet:
                    SetRadioButton(_rbVerbosityQuiet, true);
                    break;
                case FirmwareVerbosityEnum.Verbose:
                    SetRadioButton(_rbVerbosityVerbose, true);
                    break;
                // Any other verbosity, Unknown included, unchecks every enabled radio button. This
                // leaves no selection, so GetBootOptions then reports Unknown.
                default:
                    SetRadioButton(_rbVerbosityDefault, false);
                    SetRadioButton(_rbVerbosityScreenBlank, false);
                    SetRadioButton(_rbVerbosityQuiet, false);
                    SetRadioButton(_rbVerbosityVerbose, false);
                    break;
            }
        }

        /// <summary>
        /// Holds the enum's default value until Reset is called, and is only ever compared with
        /// PowerDown.
        /// </summary>
        private RemoteControlCommand m_eCurrentCommand;
        /// <summary>
        /// Stores the command and re-evaluates which controls are enabled. Options cleared while
        /// PowerDown was active are not restored when the command changes.
        /// </summary>
        public void Reset(RemoteControlCommand cmd)
        {
            m_eCurrentCommand = cmd;
            UpdateControls();
        }

        /// <summary>
        /// All eleven check boxes and radio buttons route their CheckedChanged events here. The
        /// event is re-raised with this control as the sender.
        /// </summary>
        private void OnBootOptionsChanged(object sender, EventArgs e)
        {
            if (BootOptionsChanged != null)
                BootOptionsChanged(this, new EventArgs());
        }
    }
}
