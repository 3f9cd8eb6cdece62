/*
 * Provides a WinForms panel for editing the boot source, BIOS options and IDE/Serial-over-LAN
 * redirection settings of a remote control command. Reset stores the command and UpdateControls
 * rebuilds the boot-source list from the current capabilities, then enables or disables each
 * option box from that command and the selected source. SetCommandData copies an XmlNodeCmd into
 * the controls, and GetCommandData writes them back into one. Several CheckedChanged and
 * SelectedIndexChanged handlers chain into each other, and each raises evEdited unless
 * m_bIsChangingCurrentCmd marks a programmatic load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using Intel.Manageability.BootControl;

using RALSATOR.RemoteStack;
using RALSATOR.UI;

namespace RALSATOR.CustomCommand
{
    /// <summary>
    /// Boot source and option selector; a host should call Reset with the command before
    /// SetCommandData, because option boxes that are disabled at load time ignore the loaded
    /// values.
    /// </summary>
    public class CtrlCmdTypeAndParams
        : UserControl
    {
        /// <summary>
        /// Command last passed to Reset; it decides which options are offered and whether the boot
        /// source can be chosen at all.
        /// </summary>
        private RemoteControlCommand m_eCurrentCommand;
        /// <summary>
        /// True only inside SetCommandData, so the change handlers fired by loading do not report
        /// user edits through evEdited.
        /// </summary>
        private bool m_bIsChangingCurrentCmd;
        /// <summary>
        /// Remembers the user's own IDER check state while an IDER boot source forces the box on,
        /// so it can be restored when another source is picked.
        /// </summary>
        private bool m_bIDERCustomChecked = false;
        /// <summary>
        /// Passed unchanged to OverrideIDERPathsDialog by both browse buttons.
        /// </summary>
        private uint _consoleHandle;

        /// <summary>
        /// Raised after any change to a boot source, option box or override path, so the host can
        /// mark the command as modified.
        /// </summary>
        public event EventHandler evEdited;

        private IContainer components;

        private GroupBox _gbBIOSOptions;

        private GroupBox _gbRedirection;
        private TextBox _tbFloppyOverride;
        private Button _btFloppyOverride;
        private CheckBox _chbFloppyOverride;
        private CheckBox _chbCDOverride;
        private TextBox _tbCDOverride;
        private Button _btCDOverride;

        private CheckBox _chbUseIDER;

        private Label _lbCommentBIOSPause;

        /// <summary>
        /// Placeholder text shown greyed in a path box whose override is off; it stays empty until
        /// LocalizeControls runs.
        /// </summary>
        private string m_strDefaultConsole = string.Empty;
        private ComboBox _cbBootSource;
        private CheckBox _chbUseSOL;
        private Label _lbBootSource;
        private Label _lbCommentBIOSReflash;
        private CheckBox _chbBIOSPause;
        private CheckBox _chbBIOSReflash;
        private TableLayoutPanel _tblBootModeLayout;
        private CheckBox _chbBIOSSetup;
        private Label _lbCommentBIOSSetup;

        public uint ConsoleHandle { get { return _consoleHandle; } set { this._consoleHandle = value; } }

        public string UpdatedCdPath { set { this._tbCDOverride.Text = value; } }
        public string UpdatedFloppyPath { set { this._tbFloppyOverride.Text = value; } }

        /// <summary>
        /// Backing list for the boot-source combo box; UpdateBootSourceControl adds and removes
        /// items in place, and ResetBindings pushes the changes to the combo.
        /// </summary>
        private List<BindableItem<BootSourceEnum>> m_BootSource = new List<BindableItem<BootSourceEnum>>();

        /// <summary>
        /// Sets the supported boot capabilities; null restores the default capabilities.
        /// </summary>
        public BootCapabilities BootCapabilities
        {
            // Assigning a value reapplies the capabilities at once, so boot sources and option
            // boxes that are no longer supported are removed or unchecked right away.
            set
            {
                if (value == null)
                {
                    _capabilities = _defaultCapabilities;   // Default capabilities
                }
                else
                {
                    _capabilities = value;
                }

                UpdateControls();
            }
        }

        /// <summary>
        /// Capabilities in effect; this is either the caller's object or _defaultCapabilities,
        /// which turns every feature on.
        /// </summary>
        private BootCapabilities _capabilities;
        private BootCapabilities _defaultCapabilities;

        public CtrlCmdTypeAndParams()
        {
            // Set default capabilities
            _defaultCapabilities = new Intel.Manageability.BootControl.BootCapabilities();
            _defaultCapabilities.BiosPause = true;
            _defaultCapabilities.BiosReflash = true;
            _defaultCapabilities.BiosSecureBoot = true;
            _defaultCapabilities.BiosSetup = true;
            _defaultCapabilities.CdOrDvdBoot = true;
            _defaultCapabilities.DiagnosticsBoot = true;
            _defaultCapabilities.HardDriveBoot = true;
            _defaultCapabilities.IDER = true;
            _defaultCapabilities.PXEBoot = true;
            _defaultCapabilities.SOL = true;

            // Starts with every feature allowed until a caller supplies real capabilities.
            _capabilities = _defaultCapabilities;

            InitializeComponent();
            // When hosted in the process named devenv, localization is skipped, so the designer
            // texts remain and the placeholder stays empty.
            if (Process.GetCurrentProcess().ProcessName != "devenv") // HACK: designer is very thorough when importing files... shouldn't be in an ifdesignmode
                LocalizeControls();
        }
        
        /// <summary>
        /// Syncs m_BootSource with the capabilities: None is always offered, PXE, Diagnostic, HD
        /// and CD follow their own flags, and both IDER sources follow the single IDER flag. Each
        /// candidate is rebuilt with its localized name, so whether Contains and Remove match an
        /// existing entry depends on how BindableItem compares items.
        /// </summary>
        private void UpdateBootSourceControl()
        {
            WinFormsResourceProxy _RM = WinFormsResourceProxy.Instance;
            Dictionary<BootSourceEnum, bool> availableBootSources = new Dictionary<BootSourceEnum, bool>();
            availableBootSources.Add(BootSourceEnum.None, true);
            availableBootSources.Add(BootSourceEnum.PXE, _capabilities.PXEBoot);
            availableBootSources.Add(BootSourceEnum.Diagnostic, _capabilities.DiagnosticsBoot);
            availableBootSources.Add(BootSourceEnum.HD, _capabilities.HardDriveBoot);
            availableBootSources.Add(BootSourceEnum.CD, _capabilities.CdOrDvdBoot);
            availableBootSources.Add(BootSourceEnum.IDERFloppy, _capabilities.IDER);
            availableBootSources.Add(BootSourceEnum.IDERCD, _capabilities.IDER);

            BindableItem<BootSourceEnum> item;
            foreach (KeyValuePair<BootSourceEnum, bool> entry in availableBootSources)
            {
                item = new BindableItem<BootSourceEnum>(_RM.GetResourceString("RALSATOR_CustomCommand_CtrlCmdTypeAndParams_cbBootSource_" + entry.Key.ToString()), entry.Key);

                // Supported sources are added only once, so calling this again does not create
                // duplicates.
                if (entry.Value == true)
                {
                    if (!m_BootSource.Contains(item))
                    {
                        m_BootSource.Add(item);
                    }
                }
                else
                {
                    // If the source being withdrawn is the one selected, selection moves to the
                    // first list entry before removal, so the combo never keeps a value that is no
                    // longer offered.
                    if (_cbBootSource.SelectedItem != null && (BootSourceEnum)_cbBootSource.SelectedValue == item.Value)
                    {
                        _cbBootSource.SelectedItem = this.m_BootSource[0];
                    }
                    m_BootSource.Remove(item);
                }
            }

            // Power-down takes no boot source, so the remembered IDER state is dropped and the
            // combo is locked.
            if (m_eCurrentCommand == RemoteControlCommand.PowerDown)
                m_bIDERCustomChecked = false;
            // Required after changing the list in place; without it the bound combo would keep
            // showing the old entries.
            _cbBootSource.ResetBindings();
            _cbBootSource.Enabled = m_eCurrentCommand != RemoteControlCommand.PowerDown ? true : false;
        }

        /// <summary>
        /// True for the five commands that start or restart the system or set boot options; only
        /// these allow BIOS and redirection options.
        /// </summary>
        bool IsBootCommand
        {
            get
            {
                return m_eCurrentCommand == RemoteControlCommand.PowerCycleReset ||
                m_eCurrentCommand == RemoteControlCommand.PowerUp ||
                m_eCurrentCommand == RemoteControlCommand.SystemBoot ||
                m_eCurrentCommand == RemoteControlCommand.Reset ||
                m_eCurrentCommand == RemoteControlCommand.SetBootOptions;
            }
        }

        /// <summary>
        /// Decides which option boxes are usable and unchecks those that are not. The BIOS boxes
        /// and SOL need the capability, a boot command, and a source that is not one of the fixed
        /// sources CD, Diagnostic, HD or PXE. SOL is also refused for SetBootOptions. IDER needs
        /// only the capability and a boot command. Example: Reset(PowerUp) with HD selected
        /// disables and clears reflash, pause, setup and SOL, while IDER stays enabled if
        /// supported.
        /// </summary>
        private void UpdateBootOptionsControls()
        {
            // Nothing is decided before the combo has a selection, for example before OnLoad binds
            // the list.
            if (_cbBootSource.SelectedItem == null)
            {
                return;
            }
            
            Dictionary<CheckBox, bool> availableOptions = new Dictionary<CheckBox, bool>();
            BootSourceEnum selectedSource = ((BootSourceEnum)_cbBootSource.SelectedValue);
            bool bootCommand = IsBootCommand;

            bool fixedBootSource = (selectedSource == BootSourceEnum.CD
                || selectedSource == BootSourceEnum.Diagnostic
                || selectedSource == BootSourceEnum.HD
                || selectedSource == BootSourceEnum.PXE) ? true : false;

            availableOptions.Add(_chbBIOSReflash, _capabilities.BiosReflash && bootCommand && !fixedBootSource);
            availableOptions.Add(_chbBIOSPause, _capabilities.BiosPause && bootCommand && !fixedBootSource);
            availableOptions.Add(_chbBIOSSetup, _capabilities.BiosSetup && bootCommand && !fixedBootSource);
            availableOptions.Add(_chbUseSOL, _capabilities.SOL && bootCommand && !fixedBootSource && m_eCurrentCommand != RemoteControlCommand.SetBootOptions);
            availableOptions.Add(_chbUseIDER, _capabilities.IDER && bootCommand); 

            foreach (KeyValuePair<CheckBox, bool> entry in availableOptions)
            {
                if (entry.Value == true)
                {
                    entry.Key.Enabled = true;
                }
                else
                {
                    entry.Key.Enabled = false;
                    // Clearing the box fires its CheckedChanged handler, so a forced uncheck can
                    // raise evEdited and, for IDER, also clears both path overrides.
                    entry.Key.Checked = false;
                }
            }
        }

        /// <summary>
        /// Sources must be refreshed first, because the option rules read the combo's selection,
        /// which the source refresh may move.
        /// </summary>
        private void UpdateControls()
        {
            UpdateBootSourceControl();
            UpdateBootOptionsControls();
        }

        /// <summary>
        /// Reset all the controls for editing and which will be enabled accoridng to 
        /// the specified command.
        /// </summary>
        public void Reset(RemoteControlCommand cmd)
        {
            // The command is stored before UpdateControls because both of its steps read
            // m_eCurrentCommand.
            m_eCurrentCommand = cmd;
            UpdateControls();
        }

        /// <summary>
        /// Sets check box state if the check box is enabled.
        /// </summary>
        /// <param name="chk">Check box.</param>
        /// <param name="value">Value.</param>
        private void SetCheckBox(CheckBox chk, bool value)
        {
            // Values for disabled boxes are dropped, so a loaded option that the current command
            // or source does not allow stays unchecked.
            if (chk.Enabled)
            {
                chk.Checked = value;
            }
        }

        private void SetBootSource(XmlNodeCmd cmd)
        {
            // While the combo is locked, for example for power-down, the stored boot source is not
            // applied.
            if (_cbBootSource.Enabled)
            {
                // Changing the selection runs _cbBootSource_SelectedIndexChanged, which re-enables
                // the option boxes; SetBootOptions depends on this having happened first.
                _cbBootSource.SelectedValue = cmd.BootSourceType;
            }
        }

        /// <summary>
        /// Loads boot options from file and update controls.
        /// </summary>
        /// <param name="cmd">Command.</param>
        private void SetBootOptions(XmlNodeCmd cmd)
        {
            // Each box is checked only when its own bit is set in the flags, so other bits in
            // BootOptions have no effect here.
            SetCheckBox(_chbBIOSReflash, (cmd.BootOptions & BootOptionsFlags.BiosReflash) == BootOptionsFlags.BiosReflash);
            SetCheckBox(_chbBIOSPause, (cmd.BootOptions & BootOptionsFlags.BiosPause) == BootOptionsFlags.BiosPause);
            SetCheckBox(_chbBIOSSetup, (cmd.BootOptions & BootOptionsFlags.BiosSetup) == BootOptionsFlags.BiosSetup);
            SetCheckBox(_chbUseSOL, (cmd.BootOptions & BootOptionsFlags.UseSol) == BootOptionsFlags.UseSol);
            // The path setters below run last and can force the IDER box on even when
            // GeneralUseRedirection was false or the box was disabled.
            SetCheckBox(_chbUseIDER, cmd.GeneralUseRedirection);
            SetIDERCDPath(cmd);
            SetIDERFloppyPath(cmd);
        }

        /// <summary>
        /// Setts all settings with data from file.
        /// </summary>
        public void SetCommandData(XmlNodeCmd cmd)
        {
            // Loading runs with the flag set, so the chained change handlers do not report these
            // programmatic changes as edits; the order source, then options, is required by
            // SetBootOptions.
            m_bIsChangingCurrentCmd = true;
            SetBootSource(cmd);
            SetBootOptions(cmd);
            m_bIsChangingCurrentCmd = false;
        }

        /// <summary>
        /// Save data to file.
        /// Validation for data count has to be done by caller.
        /// </summary>
        /// <param name="cmd"></param>
        public void GetCommandData(XmlNodeCmd cmd)
        {
            // The cast assumes a selected value exists; callers must invoke this only after the
            // combo has been bound and has a selection.
            cmd.BootSourceType = (BootSourceEnum)_cbBootSource.SelectedValue;

            // Each flag is set or cleared on its own, so bits in BootOptions that this control
            // does not show are preserved.
            if (_chbBIOSReflash.Checked == true)
                cmd.BootOptions |= BootOptionsFlags.BiosReflash;
            else
                cmd.BootOptions &= ~BootOptionsFlags.BiosReflash;
            if (_chbBIOSPause.Checked == true)
                cmd.BootOptions |= BootOptionsFlags.BiosPause;
            else
                cmd.BootOptions &= ~BootOptionsFlags.BiosPause;
            if (_chbBIOSSetup.Checked == true)
                cmd.BootOptions |= BootOptionsFlags.BiosSetup;
            else
                cmd.BootOptions &= ~BootOptionsFlags.BiosSetup;
            if (_chbUseSOL.Checked == true)
                cmd.BootOptions |= BootOptionsFlags.UseSol;
            else
                cmd.BootOptions &= ~BootOptionsFlags.UseSol;
            cmd.GeneralUseRedirection = _chbUseIDER.Checked;

            // Path text is written only when its override is checked; otherwise the command keeps
            // whatever path it already had.
            cmd.OverrideCDPath = _chbCDOverride.Checked;
            if (cmd.OverrideCDPath)
                cmd.IDERCDPath = _tbCDOverride.Text.Trim() != null ? _tbCDOverride.Text.Trim() : string.Empty;
            cmd.OverrideFloppyPath = _chbFloppyOverride.Checked;
            if (cmd.OverrideFloppyPath)
                cmd.IDERFloppyPath = _tbFloppyOverride.Text.Trim() != null ? _tbFloppyOverride.Text.Trim() : string.Empty;
        }

        /// <summary>
        /// When an override is stored, it turns IDER on and then checks the override box. The text
        /// is assigned after the check because chbFloppyOverride_CheckedChanged empties the box
        /// when it becomes checked; reversing these lines would lose the loaded path.
        /// </summary>
        private void SetIDERFloppyPath(XmlNodeCmd cmd)
        {
            if (cmd.OverrideFloppyPath)
            {
                _chbUseIDER.Checked = true;
                this._chbFloppyOverride.Checked = true;
                _chbFloppyOverride.Enabled = true;
                this._tbFloppyOverride.Text = cmd.IDERFloppyPath;
                _tbFloppyOverride.Enabled = true;
                this._btFloppyOverride.Enabled = true;
            }
            else
            {
                // Unchecking here runs the override handler, which shows the placeholder and
                // disables the box; the following lines set the same state directly.
                _chbFloppyOverride.Checked = false;
                this._tbFloppyOverride.Text = this.m_strDefaultConsole;
                this._tbFloppyOverride.Enabled = false;
                this._btFloppyOverride.Enabled = false;
            }
        }

        /// <summary>
        /// Same sequence as the floppy version: check IDER, check the override, then write the
        /// path, so the handler's clearing of the text does not erase it.
        /// </summary>
        private void SetIDERCDPath(XmlNodeCmd cmd)
        {
            if (cmd.OverrideCDPath)
            {
                _chbUseIDER.Checked = true;
                this._chbCDOverride.Checked = true;
                _chbCDOverride.Enabled = true;
                this._tbCDOverride.Text = cmd.IDERCDPath;
                _tbCDOverride.Enabled = true;
                this._btCDOverride.Enabled = true;
            }
            else
            {
                _chbCDOverride.Checked = false;
                this._tbCDOverride.Text = this.m_strDefaultConsole;
                this._tbCDOverride.Enabled = false;
                this._btCDOverride.Enabled = false;
            }
        }

        /// <summary>
        /// If boot from IDER selected then necessary to set checkbox IDER to true.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _cbBootSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast requires the combo to be bound to BindableItem values; evEdited is raised
            // before the IDER adjustments below.
            BootSourceEnum bootSrc = (BootSourceEnum)_cbBootSource.SelectedValue;

            if (evEdited != null && !this.m_bIsChangingCurrentCmd)
            {
                evEdited(this, new EventArgs());
            }

            // An IDER boot source forces the IDER box on and sets AutoCheck false so the user
            // cannot clear it, saving the previous state first.
            if (bootSrc == BootSourceEnum.IDERCD ||
                bootSrc == BootSourceEnum.IDERFloppy)
            {
                // The guard stops the saved state from being overwritten by the forced check when
                // moving between the two IDER sources. Example: the user had IDER off, picks
                // IDERCD (saved false, box forced on), then IDERFloppy (guard false, saved stays
                // false), then HD (box unlocked and restored to off).
                if (m_bIDERCustomChecked == true || _chbUseIDER.Checked == false || _chbUseIDER.AutoCheck == true)
                {
                    m_bIDERCustomChecked = _chbUseIDER.Checked;
                    this._chbUseIDER.Checked = true;
                    this._chbUseIDER.AutoCheck = false;
                }
            }
            else
            {
                // Leaving an IDER source unlocks the box and restores what the user had before.
                _chbUseIDER.AutoCheck = true;
                _chbUseIDER.Checked = m_bIDERCustomChecked;
            }
            
            // Runs last so the enabled state reflects both the new source and the IDER change
            // above.
            UpdateBootOptionsControls();
        }

        private void _chbUseSOL_CheckedChanged(object sender, EventArgs e)
        {
            if (evEdited != null && !this.m_bIsChangingCurrentCmd)
            {
                evEdited(this, new EventArgs());
            }
        }

        private void _chbBIOSPause_CheckedChanged(object sender, EventArgs e)
        {
            if (evEdited != null && !this.m_bIsChangingCurrentCmd)
            {
                evEdited(this, new EventArgs());
            }
        }

        private void _chbBIOSReflash_CheckedChanged(object sender, EventArgs e)
        {
            if (evEdited != null && !this.m_bIsChangingCurrentCmd)
            {
                evEdited(this, new EventArgs());
            }
        }

        private void _chbBIOSSetup_CheckedChanged(object sender, EventArgs e)
        {
            if (evEdited != null && !this.m_bIsChangingCurrentCmd)
            {
                evEdited(this, new EventArgs());
            }
        }

        /// <summary>
        /// If IDER option checked then CD, Floppy path override is enabled and if not, then it is disabled.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void chbUseIDER_CheckedChanged(object sender, EventArgs e)
        {
            // Checking IDER only enables the two override boxes; unchecking also clears them,
            // which runs their handlers and resets both path boxes to the greyed placeholder.
            if ((sender as CheckBox).Checked == true)
            {
                this._chbCDOverride.Enabled = true;
                this._chbFloppyOverride.Enabled = true;
            }
            else
            {
                this._chbCDOverride.Enabled = false;
                this._chbCDOverride.Checked = false;
                this._chbFloppyOverride.Enabled = false;
                this._chbFloppyOverride.Checked = false;
            }
            if (evEdited != null && !this.m_bIsChangingCurrentCmd)
            {
                evEdited(this, new EventArgs());
            }
        }

        /// <summary>
        /// If CD path override is enabled then text box and button for browsing are enabled or disabled if otherwise.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void chbCDOverride_CheckedChanged(object sender, EventArgs e)
        {
            // Turning the override on empties the box for a new path in normal colour; turning it
            // off shows the greyed default-console placeholder.
            if ((sender as CheckBox).Checked == true)
            {
                this._tbCDOverride.Enabled = true;
                this._btCDOverride.Enabled = true;
                this._tbCDOverride.Text = string.Empty;
                this._tbCDOverride.ForeColor = Color.Black;
            }
            else
            {
                this._tbCDOverride.Enabled = false;
                this._btCDOverride.Enabled = false;
                this._tbCDOverride.Text = this.m_strDefaultConsole;
                this._tbCDOverride.ForeColor = Color.Gray;
            }
            if (evEdited != null && !this.m_bIsChangingCurrentCmd)
            {
                evEdited(this, new EventArgs());
            }
        }

        /// <summary>
        /// If Floppy path override is enabled then text box and button for browsing are enabled or disabled if otherwise.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void chbFloppyOverride_CheckedChanged(object sender, EventArgs e)
        {
            // Same behaviour as the CD override: an empty editable box when on, the greyed
            // placeholder when off.
            if ((sender as CheckBox).Checked == true)
            {
                this._tbFloppyOverride.Enabled = true;
                this._btFloppyOverride.Enabled = true;
                this._tbFloppyOverride.Text = string.Empty;
                this._tbFloppyOverride.ForeColor = Color.Black;
            }
            else
            {
                this._tbFloppyOverride.Enabled = false;
                this._btFloppyOverride.Enabled = false;
                this._tbFloppyOverride.Text = this.m_strDefaultConsole;
                this._tbFloppyOverride.ForeColor = Color.Gray;
            }
            if (evEdited != null && !this.m_bIsChangingCurrentCmd)
            {
                evEdited(this, new EventArgs());
            }
        }

        /// <summary>
        /// Show the explore folder dialog and setup floppy redundant path of IDER.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void btFloppyOverride_Click(object sender, EventArgs e)
        {
            // The false flag and the floppy text select floppy mode; after the dialog closes, the
            // box takes SettingPath whatever the dialog result was.
            OverrideIDERPathsDialog oiDlg = new OverrideIDERPathsDialog(false, _consoleHandle, this._tbFloppyOverride.Text);

            oiDlg.ShowDialog();
            this._tbFloppyOverride.Text = oiDlg.SettingPath;
            if (evEdited != null && !this.m_bIsChangingCurrentCmd)
            {
                evEdited(this, new EventArgs());
            }
        }

        /// <summary>
        /// Show the explore folder dialog and setup CD redundant path of IDER.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void btCDOverride_Click(object sender, EventArgs e)
        {
            // The CD variant passes true, sets SettingPath again from the box, and copies the
            // result back only when the dialog returns OK.
            OverrideIDERPathsDialog oiDlg = new OverrideIDERPathsDialog(true, _consoleHandle, this._tbCDOverride.Text);
            oiDlg.SettingPath = _tbCDOverride.Text;

            if (oiDlg.ShowDialog(this) == DialogResult.OK)
            {
                _tbCDOverride.Text = oiDlg.SettingPath;
            }
            if (evEdited != null)
            {
                evEdited(this, new EventArgs());
            }
        }

        /// <summary>
        /// Localization.
        /// </summary>
        private void LocalizeControls()
        {
            // Get a reference to the translator
            WinFormsResourceProxy _RM = WinFormsResourceProxy.Instance;


            _RM.SetString(_gbBIOSOptions);
            _RM.SetString(_gbRedirection);

            _RM.SetString(_chbBIOSPause);
            _RM.SetString(_chbBIOSReflash);
            _RM.SetString(_chbBIOSSetup);

            _RM.SetString(_chbCDOverride);
            _RM.SetString(_chbFloppyOverride);

            this._lbBootSource.Text = _RM.GetResourceString("RALSATOR_CustomCommand_CtrlCmdTypeAndParams_lbBootSource");
            _RM.SetString(_chbUseIDER);
            _RM.SetString(_chbUseSOL);

            _RM.SetString(_lbCommentBIOSPause);
            _RM.SetString(_lbCommentBIOSReflash);
            _RM.SetString(_lbCommentBIOSSetup);

            // The placeholder is loaded here, so OnLoad and the override handlers show localized
            // text only when this method has run.
            this.m_strDefaultConsole = _RM.GetResourceString("RALSATOR_CustomCommand_CtrlCmdTypeAndParams_gbRedirection_tbDefaultConsole");            
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Path boxes start with the greyed placeholder whatever text the designer set.
            this._tbCDOverride.Text = m_strDefaultConsole;
            this._tbCDOverride.ForeColor = Color.Gray;
            this._tbFloppyOverride.Text = m_strDefaultConsole;
            this._tbFloppyOverride.ForeColor = Color.Gray;

            // Binding to m_BootSource replaces the designer's fixed items; entries show TypeName
            // and return Value as the BootSourceEnum.
            _cbBootSource.DisplayMember = "TypeName";
            _cbBootSource.ValueMember = "Value";
            _cbBootSource.DataSource = m_BootSource;

            if (!DesignMode)
            {
                // Items[0] needs a non-empty bound list, which UpdateBootSourceControl fills when
                // BootCapabilities or Reset is called; outside design mode, the first source is
                // then selected and the option rules are applied.
                _cbBootSource.SelectedItem = this._cbBootSource.Items[0];

                UpdateControls();
            }
        }

        private void _gbRedirection_Enter(object sender, EventArgs e)
        {

        }        

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container only on explicit disposal; base disposal still runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._chbUseIDER = new System.Windows.Forms.CheckBox();
            this._gbBIOSOptions = new System.Windows.Forms.GroupBox();
            this._chbBIOSSetup = new System.Windows.Forms.CheckBox();
            this._tblBootModeLayout = new System.Windows.Forms.TableLayoutPanel();
            this._lbBootSource = new System.Windows.Forms.Label();
            this._cbBootSource = new System.Windows.Forms.ComboBox();
            this._lbCommentBIOSPause = new System.Windows.Forms.Label();
            this._chbUseSOL = new System.Windows.Forms.CheckBox();
            this._lbCommentBIOSReflash = new System.Windows.Forms.Label();
            this._chbBIOSPause = new System.Windows.Forms.CheckBox();
            this._chbBIOSReflash = new System.Windows.Forms.CheckBox();
            this._gbRedirection = new System.Windows.Forms.GroupBox();
            this._tbFloppyOverride = new System.Windows.Forms.TextBox();
            this._btFloppyOverride = new System.Windows.Forms.Button();
            this._chbFloppyOverride = new System.Windows.Forms.CheckBox();
            this._chbCDOverride = new System.Windows.Forms.CheckBox();
            this._tbCDOverride = new System.Windows.Forms.TextBox();
            this._btCDOverride = new System.Windows.Forms.Button();
            this._lbCommentBIOSSetup = new System.Windows.Forms.Label();
            this._gbBIOSOptions.SuspendLayout();
            this._gbRedirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // _chbUseIDER
            // 
            this._chbUseIDER.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._chbUseIDER.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._chbUseIDER.Location = new System.Drawing.Point(17, 62);
            this._chbUseIDER.Name = "_chbUseIDER";
            this._chbUseIDER.Size = new System.Drawing.Size(367, 21);
            this._chbUseIDER.TabIndex = 0;
            this._chbUseIDER.Text = "Activate IDE redirection1";
            this._chbUseIDER.UseVisualStyleBackColor = true;
            this._chbUseIDER.CheckedChanged += new System.EventHandler(this.chbUseIDER_CheckedChanged);
            // 
            // _gbBIOSOptions
            // 
            this._gbBIOSOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._gbBIOSOptions.BackColor = System.Drawing.SystemColors.Control;
            this._gbBIOSOptions.Controls.Add(this._lbCommentBIOSSetup);
            this._gbBIOSOptions.Controls.Add(this._chbBIOSSetup);
            this._gbBIOSOptions.Controls.Add(this._lbCommentBIOSPause);
            this._gbBIOSOptions.Controls.Add(this._lbCommentBIOSReflash);
            this._gbBIOSOptions.Controls.Add(this._chbBIOSPause);
            this._gbBIOSOptions.Controls.Add(this._chbBIOSReflash);
            this._gbBIOSOptions.Location = new System.Drawing.Point(0, 56);
            this._gbBIOSOptions.Name = "_gbBIOSOptions";
            this._gbBIOSOptions.Size = new System.Drawing.Size(398, 218);
            this._gbBIOSOptions.TabIndex = 0;
            this._gbBIOSOptions.TabStop = false;
            this._gbBIOSOptions.Text = "BIOS options";
            // 
            // _chbBIOSSetup
            // 
            this._chbBIOSSetup.AutoSize = true;
            this._chbBIOSSetup.Location = new System.Drawing.Point(17, 151);
            this._chbBIOSSetup.Name = "_chbBIOSSetup";
            this._chbBIOSSetup.Size = new System.Drawing.Size(86, 17);
            this._chbBIOSSetup.TabIndex = 13;
            this._chbBIOSSetup.Text = "BIOS setup1";
            this._chbBIOSSetup.UseVisualStyleBackColor = true;
            this._chbBIOSSetup.CheckedChanged += new System.EventHandler(this._chbBIOSSetup_CheckedChanged);
            // 
            // _tblBootModeLayout
            // 
            this._tblBootModeLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tblBootModeLayout.ColumnCount = 2;
            this._tblBootModeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tblBootModeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tblBootModeLayout.Location = new System.Drawing.Point(5, 14);
            this._tblBootModeLayout.Name = "_tblBootModeLayout";
            this._tblBootModeLayout.RowCount = 1;
            this._tblBootModeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tblBootModeLayout.Size = new System.Drawing.Size(393, 29);
            this._tblBootModeLayout.TabIndex = 12;
            // 
            // _lbBootSource
            // 
            this._lbBootSource.Location = new System.Drawing.Point(5, 14);
            this._lbBootSource.Name = "_lbBootSource";
            this._lbBootSource.Size = new System.Drawing.Size(110, 29);
            this._lbBootSource.TabIndex = 5;
            this._lbBootSource.Text = "Boot source:1";
            this._lbBootSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _cbBootSource
            // 
            this._cbBootSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cbBootSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbBootSource.FormattingEnabled = true;
            this._cbBootSource.Items.AddRange(new object[] {
            "Default boot",
            "Boot from redirected CD",
            "Boot from redirected floppy",
            "Boot into BIOS setup"});
            this._cbBootSource.Location = new System.Drawing.Point(121, 17);
            this._cbBootSource.Name = "_cbBootSource";
            this._cbBootSource.Size = new System.Drawing.Size(277, 21);
            this._cbBootSource.TabIndex = 6;
            this._cbBootSource.SelectedIndexChanged += new System.EventHandler(this._cbBootSource_SelectedIndexChanged);
            // 
            // _lbCommentBIOSPause
            // 
            this._lbCommentBIOSPause.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lbCommentBIOSPause.Location = new System.Drawing.Point(34, 106);
            this._lbCommentBIOSPause.Name = "_lbCommentBIOSPause";
            this._lbCommentBIOSPause.Size = new System.Drawing.Size(352, 34);
            this._lbCommentBIOSPause.TabIndex = 10;
            this._lbCommentBIOSPause.Text = "comment1";
            // 
            // _chbUseSOL
            // 
            this._chbUseSOL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._chbUseSOL.Enabled = false;
            this._chbUseSOL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._chbUseSOL.Location = new System.Drawing.Point(17, 33);
            this._chbUseSOL.Name = "_chbUseSOL";
            this._chbUseSOL.Size = new System.Drawing.Size(375, 17);
            this._chbUseSOL.TabIndex = 11;
            this._chbUseSOL.Text = "Activate keyboard/text redirection (Serial-over-LAN)1";
            this._chbUseSOL.UseVisualStyleBackColor = true;
            this._chbUseSOL.CheckedChanged += new System.EventHandler(this._chbUseSOL_CheckedChanged);
            // 
            // _lbCommentBIOSReflash
            // 
            this._lbCommentBIOSReflash.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lbCommentBIOSReflash.Location = new System.Drawing.Point(35, 47);
            this._lbCommentBIOSReflash.Name = "_lbCommentBIOSReflash";
            this._lbCommentBIOSReflash.Size = new System.Drawing.Size(351, 35);
            this._lbCommentBIOSReflash.TabIndex = 8;
            this._lbCommentBIOSReflash.Text = "comment1";
            // 
            // _chbBIOSPause
            // 
            this._chbBIOSPause.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._chbBIOSPause.Enabled = false;
            this._chbBIOSPause.Location = new System.Drawing.Point(17, 85);
            this._chbBIOSPause.Name = "_chbBIOSPause";
            this._chbBIOSPause.Size = new System.Drawing.Size(372, 17);
            this._chbBIOSPause.TabIndex = 9;
            this._chbBIOSPause.Text = "BIOS pause1";
            this._chbBIOSPause.UseVisualStyleBackColor = true;
            this._chbBIOSPause.CheckedChanged += new System.EventHandler(this._chbBIOSPause_CheckedChanged);
            // 
            // _chbBIOSReflash
            // 
            this._chbBIOSReflash.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._chbBIOSReflash.Enabled = false;
            this._chbBIOSReflash.Location = new System.Drawing.Point(17, 28);
            this._chbBIOSReflash.Name = "_chbBIOSReflash";
            this._chbBIOSReflash.Size = new System.Drawing.Size(369, 17);
            this._chbBIOSReflash.TabIndex = 7;
            this._chbBIOSReflash.Text = "BIOS reflash1";
            this._chbBIOSReflash.UseVisualStyleBackColor = true;
            this._chbBIOSReflash.CheckedChanged += new System.EventHandler(this._chbBIOSReflash_CheckedChanged);
            // 
            // _gbRedirection
            // 
            this._gbRedirection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._gbRedirection.Controls.Add(this._chbUseSOL);
            this._gbRedirection.Controls.Add(this._chbUseIDER);
            this._gbRedirection.Controls.Add(this._tbFloppyOverride);
            this._gbRedirection.Controls.Add(this._btFloppyOverride);
            this._gbRedirection.Controls.Add(this._chbFloppyOverride);
            this._gbRedirection.Controls.Add(this._chbCDOverride);
            this._gbRedirection.Controls.Add(this._tbCDOverride);
            this._gbRedirection.Controls.Add(this._btCDOverride);
            this._gbRedirection.Location = new System.Drawing.Point(0, 280);
            this._gbRedirection.Name = "_gbRedirection";
            this._gbRedirection.Size = new System.Drawing.Size(398, 198);
            this._gbRedirection.TabIndex = 1;
            this._gbRedirection.TabStop = false;
            this._gbRedirection.Text = "Redirection1";
            this._gbRedirection.Enter += new System.EventHandler(this._gbRedirection_Enter);
            // 
            // _tbFloppyOverride
            // 
            this._tbFloppyOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tbFloppyOverride.Enabled = false;
            this._tbFloppyOverride.ForeColor = System.Drawing.Color.Gray;
            this._tbFloppyOverride.Location = new System.Drawing.Point(37, 166);
            this._tbFloppyOverride.Name = "_tbFloppyOverride";
            this._tbFloppyOverride.Size = new System.Drawing.Size(296, 20);
            this._tbFloppyOverride.TabIndex = 5;
            // 
            // _btFloppyOverride
            // 
            this._btFloppyOverride.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btFloppyOverride.Enabled = false;
            this._btFloppyOverride.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._btFloppyOverride.Location = new System.Drawing.Point(343, 165);
            this._btFloppyOverride.Name = "_btFloppyOverride";
            this._btFloppyOverride.Size = new System.Drawing.Size(38, 21);
            this._btFloppyOverride.TabIndex = 6;
            this._btFloppyOverride.Text = "...";
            this._btFloppyOverride.UseVisualStyleBackColor = false;
            this._btFloppyOverride.Click += new System.EventHandler(this.btFloppyOverride_Click);
            // 
            // _chbFloppyOverride
            // 
            this._chbFloppyOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._chbFloppyOverride.Enabled = false;
            this._chbFloppyOverride.Location = new System.Drawing.Point(37, 143);
            this._chbFloppyOverride.Name = "_chbFloppyOverride";
            this._chbFloppyOverride.Size = new System.Drawing.Size(347, 17);
            this._chbFloppyOverride.TabIndex = 4;
            this._chbFloppyOverride.Text = "Override default console floppy redirection path:1";
            this._chbFloppyOverride.UseVisualStyleBackColor = true;
            this._chbFloppyOverride.CheckedChanged += new System.EventHandler(this.chbFloppyOverride_CheckedChanged);
            // 
            // _chbCDOverride
            // 
            this._chbCDOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._chbCDOverride.Enabled = false;
            this._chbCDOverride.Location = new System.Drawing.Point(37, 89);
            this._chbCDOverride.Name = "_chbCDOverride";
            this._chbCDOverride.Size = new System.Drawing.Size(350, 17);
            this._chbCDOverride.TabIndex = 1;
            this._chbCDOverride.Text = "Override default consoleCD/DVD redirection path:1";
            this._chbCDOverride.UseVisualStyleBackColor = true;
            this._chbCDOverride.CheckedChanged += new System.EventHandler(this.chbCDOverride_CheckedChanged);
            // 
            // _tbCDOverride
            // 
            this._tbCDOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tbCDOverride.Enabled = false;
            this._tbCDOverride.ForeColor = System.Drawing.Color.Gray;
            this._tbCDOverride.Location = new System.Drawing.Point(37, 112);
            this._tbCDOverride.Name = "_tbCDOverride";
            this._tbCDOverride.Size = new System.Drawing.Size(296, 20);
            this._tbCDOverride.TabIndex = 2;
            // 
            // _btCDOverride
            // 
            this._btCDOverride.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btCDOverride.Enabled = false;
            this._btCDOverride.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._btCDOverride.Location = new System.Drawing.Point(343, 112);
            this._btCDOverride.Name = "_btCDOverride";
            this._btCDOverride.Size = new System.Drawing.Size(38, 21);
            this._btCDOverride.TabIndex = 3;
            this._btCDOverride.Text = "...";
            this._btCDOverride.UseVisualStyleBackColor = false;
            this._btCDOverride.Click += new System.EventHandler(this.btCDOverride_Click);
            // 
            // _lbCommentBIOSSetup
            // 
            this._lbCommentBIOSSetup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lbCommentBIOSSetup.Location = new System.Drawing.Point(35, 171);
            this._lbCommentBIOSSetup.Name = "_lbCommentBIOSSetup";
            this._lbCommentBIOSSetup.Size = new System.Drawing.Size(351, 35);
            this._lbCommentBIOSSetup.TabIndex = 14;
            this._lbCommentBIOSSetup.Text = "comment1";
            // 
            // CtrlCmdTypeAndParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this._lbBootSource);
            this.Controls.Add(this._gbRedirection);
            this.Controls.Add(this._cbBootSource);
            this.Controls.Add(this._gbBIOSOptions);
            this.Controls.Add(this._tblBootModeLayout);
            this.Name = "CtrlCmdTypeAndParams";
            this.Size = new System.Drawing.Size(401, 482);
            this._gbBIOSOptions.ResumeLayout(false);
            this._gbBIOSOptions.PerformLayout();
            this._gbRedirection.ResumeLayout(false);
            this._gbRedirection.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
