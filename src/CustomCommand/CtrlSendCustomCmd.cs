using Intel.Manageability.BootControl;
using RALSATOR.RemoteStack;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using RALSATOR.UI;

namespace RALSATOR.CustomCommand
{
    public class CtrlSendCustomCmd : UserControl
    {
        /// <summary>
        /// Currently selected command by the end-user.
        /// </summary>
        private BindingSource m_CurrentCommand;
        public BindingSource CurrentCommand
        {
            set
            {
                m_CurrentCommand = value;
            }
        }

        /// <summary>
        /// Fired when the end user has performed any type of editing: scheduling boot, add redirection path, etc.
        /// </summary>
        public event EventHandler CommandEdited;
        /// <summary>
        /// Write-only, forwarded to the parameters control.
        /// </summary>
        public string UpdatedCdPath
        {
            set { _ctrlCmdTypeAndParams.UpdatedCdPath = value; }
        }
        public string UpdatedFloppyPath
        {
            set { _ctrlCmdTypeAndParams.UpdatedFloppyPath = value; }
        }
        #region Listed class constants
        /// <summary>
        /// List of all commands
        /// </summary>
        private List<BindableItem<RemoteControlCommand>> m_listOfCommands = new List<BindableItem<RemoteControlCommand>>();
        /// <summary>
        /// List of description for each command.
        /// </summary>
        private Dictionary<string, string> m_CommandsDesc = new Dictionary<string, string>();

        #endregion

        #region Listed Class private properties
        // hold the selected position changed
        private bool n_bPositionChanged = true;
        #endregion

        #region Listed Control Designer Variables
        private System.Windows.Forms.Panel _panel1_SelectCommand;
        private System.Windows.Forms.GroupBox _gbCommand;
        private System.Windows.Forms.Label _lbCmdComment;
        private System.Windows.Forms.ComboBox _cbCommand;
        private System.Windows.Forms.Label _lbCommand;
        private CtrlCmdTypeAndParams _ctrlCmdTypeAndParams;
        private CtrlBootOptions _ctrlBootOptions;
        private System.Windows.Forms.TableLayoutPanel _tablePanel;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public CtrlSendCustomCmd(BootCapabilities capabilities, uint consoleHandle)
        {
            InitializeComponent();

            LocalizeControls();
            // Set after InitializeComponent, which creates the child controls.
            _ctrlCmdTypeAndParams.ConsoleHandle =  consoleHandle;
            _ctrlCmdTypeAndParams.BootCapabilities = capabilities;
            _ctrlBootOptions.BootCapabilities = capabilities;

            WinFormsResourceProxy.Instance.SetRTL(this);
        }

        /// <summary>
        /// OnLoad. Subscribe to events.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The list is filled by LocalizeControls in the constructor, so it must already be
            // complete when it is bound here.
            this._cbCommand.DataSource = m_listOfCommands;
            this._cbCommand.DisplayMember = "TypeName";
            this._cbCommand.ValueMember = "Value";
            // Subscribed after binding, so the selection made by the binding itself does not reset
            // the child controls.
            this._cbCommand.SelectedIndexChanged += new EventHandler(cbRemoteControlCommand_SelectedIndexChanged);

            // CurrentCommand must be set before the control loads, because the handlers are
            // attached only here. Its Current item must be a MenuCommand.
            if (m_CurrentCommand != null)
            {
                this.m_CurrentCommand.CurrentItemChanged += new EventHandler(this.CurrentCommandItemChanged);
                XmlNodeCmd _xmlNodeCmd = (this.m_CurrentCommand.Current as MenuCommand).CommandNode;
                SetCurrentCommand(_xmlNodeCmd);
                _ctrlBootOptions.BootOptionsChanged += new CtrlBootOptions.BootOptionsChangedHandler(_ctrlBootOptions_BootOptionsChanged);
                _ctrlCmdTypeAndParams.evEdited += new EventHandler(this.ChangedCommandData);
            }
            else
            {
                // Throws if the list is empty, for example when the first command has no resource
                // string. In this branch the position flag stays true, so CommandEdited never
                // fires.
                this._cbCommand.SelectedItem = this._cbCommand.Items[0];
                string desc = string.Empty;
                this._lbCmdComment.Text = string.Empty;
                if (m_CommandsDesc.TryGetValue(((BindableItem<RemoteControlCommand>)_cbCommand.SelectedItem).TypeName, out desc))
                {
                    this._lbCmdComment.Text = desc;
                }
            }
        }
        #region private public
        /// <summary>
        /// Allows the client to get the formatted command from this control
        /// </summary>
        /// <returns>The command in a neutral container</returns>
        public XmlNodeCmd GetFormattedCommand()
        {
            // Builds a new node from the UI rather than returning the bound node, so the caller
            // gets its own object.
            XmlNodeCmd _xmlNodeCmd = new XmlNodeCmd();

            _xmlNodeCmd.RemoteControlCommandType = GetRemoteCommandType();

            _ctrlCmdTypeAndParams.GetCommandData(_xmlNodeCmd);
            _ctrlBootOptions.GetBootOptions(ref _xmlNodeCmd.BootOptions, ref _xmlNodeCmd.FirmwareVerbosity);
            return _xmlNodeCmd;
        }

        private void cbRemoteControlCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            string desc = string.Empty;
            this._lbCmdComment.Text = string.Empty;
            if (m_CommandsDesc.TryGetValue(((BindableItem<RemoteControlCommand>)_cbCommand.SelectedItem).TypeName, out desc))
            {
                this._lbCmdComment.Text = desc;
            }

            // Both child controls are reset to the defaults for the newly selected command.
            _ctrlCmdTypeAndParams.Reset(((BindableItem<RemoteControlCommand>)_cbCommand.SelectedItem).Value);
            _ctrlBootOptions.Reset(((BindableItem<RemoteControlCommand>)_cbCommand.SelectedItem).Value);

            if (this.m_CurrentCommand != null)
            {
                (this.m_CurrentCommand.Current as MenuCommand).CommandNode.RemoteControlCommandType = GetRemoteCommandType();
            }

            if (CommandEdited != null && !this.n_bPositionChanged)
            {
                CommandEdited.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Obtains the selected remote command type based on the user input.
        /// </summary>
        /// <returns></returns>
        private RemoteControlCommand GetRemoteCommandType()
        {
            // Requires an item to be selected in the combo box.
            return ((BindableItem<RemoteControlCommand>)_cbCommand.SelectedItem).Value;
        }

        private void LocalizeControls()
        {
            WinFormsResourceProxy windowsFormsProxy = WinFormsResourceProxy.Instance;
            List<RALSATOR.RemoteStack.RemoteControlCommand> commands = new List<RemoteControlCommand>();
            commands.Add(RemoteControlCommand.ForceBiosSetup);
            commands.Add(RemoteControlCommand.ForceCdOrDvdBoot);
            commands.Add(RemoteControlCommand.ForceFloppyOrRemovableBoot);
            commands.Add(RemoteControlCommand.ForceHardDriveBoot);
            commands.Add(RemoteControlCommand.Intel_Oem);
            commands.Add(RemoteControlCommand.PowerUp);
            // The power commands that the child controls and the default toolbar also know.
            commands.Add(RemoteControlCommand.Reset);
            commands.Add(RemoteControlCommand.PowerDown);
            commands.Add(RemoteControlCommand.PowerCycleReset);

            windowsFormsProxy.SetString(this._lbCommand);
            windowsFormsProxy.SetString(this._gbCommand);
            string cmd = string.Empty;
            string desc = string.Empty;
            foreach(RemoteControlCommand command in commands)
            {
                // A missing resource string stops the loop. That command and all commands after it
                // are left out of the list.
                cmd = windowsFormsProxy.GetResourceString(_cbCommand, command.ToString());
                if (string.IsNullOrEmpty(cmd))
                {
                    break;
                }
                m_listOfCommands.Add(new BindableItem<RemoteControlCommand>(cmd, command));
                desc = windowsFormsProxy.GetResourceString(_lbCmdComment, command.ToString());
                // Adding throws if two commands get the same display text, because the text is the
                // key. A blank description is stored as a single space.
                this.m_CommandsDesc.Add(cmd, (string.IsNullOrEmpty(desc) ? " " : desc));
            }
                        
        }


        /// <summary>
        /// Populates the boot options group box with
        /// the current boot option seting.
        /// </summary>
        /// <param name="_xmlNodeCmd"></param>
        private void SetCurrentCommand(XmlNodeCmd _xmlNodeCmd)
        {
            if (_xmlNodeCmd == null)
            {  // bogus command: initialize UI with default settings
                // A null node shows the first command with default options. The position flag is
                // left as it was.
                _cbCommand.SelectedItem = _cbCommand.Items[0];
                _ctrlBootOptions.SetCurrentBootOptions(BootOptionsFlags.Default, FirmwareVerbosityEnum.Default);
                _ctrlCmdTypeAndParams.SetCommandData(new XmlNodeCmd());
                return;
            }

            // While the flag is true, the changes made here by code do not raise CommandEdited.
            // The flag starts out true, so nothing is raised before the first command has been
            // loaded.
            this.n_bPositionChanged = true;
            // The type is applied first. Changing the selection runs the selection handler, which
            // resets both child controls for that type and writes the type back into the current
            // node; the node's options and data are then shown on the controls the type allows.
            SetRemoteCommandType(_xmlNodeCmd.RemoteControlCommandType);
            this._ctrlBootOptions.SetCurrentBootOptions(_xmlNodeCmd.BootOptions, _xmlNodeCmd.FirmwareVerbosity);
            this._ctrlCmdTypeAndParams.SetCommandData(_xmlNodeCmd);
            this.n_bPositionChanged = false;
            
        }

        /// <summary>
        /// Sets the remote command type in the UI.
        /// </summary>
        /// <param name="type"></param>
        private void SetRemoteCommandType(RemoteControlCommand type)
        {
            // Matched against ValueMember "Value", so the type must be one of the listed commands.
            _cbCommand.SelectedValue = type;
        }

        #endregion private public

        #region private listent events

        /// <summary>
        /// Performes the action after the end user has performed an action and the UI wants to commit that information to the underlying neutral command.
        /// </summary>
        /// <param name="sender">sender of this event. This is being passed from the base control</param>
        /// <param name="e">event arguments</param>
        private void ChangedCommandData(object sender, EventArgs e)
        {
            // Copies the parameter data straight into the bound node. This also happens while a
            // node is being loaded, but CommandEdited stays suppressed then.
            this._ctrlCmdTypeAndParams.GetCommandData((this.m_CurrentCommand.Current as MenuCommand).CommandNode);
            if (CommandEdited != null && !this.n_bPositionChanged)
            {
                CommandEdited.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Performes the action when the boot options have changed.
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="args">event arguments</param>
        private void _ctrlBootOptions_BootOptionsChanged(object sender, EventArgs args)
        {
            // XmlNodeCmd is a class and these are fields, so the ref arguments write directly into
            // the node held by the binding source.
            _ctrlBootOptions.GetBootOptions(ref (this.m_CurrentCommand.Current as MenuCommand).CommandNode.BootOptions, ref (this.m_CurrentCommand.Current as MenuCommand).CommandNode.FirmwareVerbosity);
            
            if (CommandEdited != null && !this.n_bPositionChanged)
            {
                CommandEdited.Invoke(this, new EventArgs());
            }
        }

        private void CurrentCommandItemChanged(object sender, EventArgs e)
        {
            XmlNodeCmd  _xmlNodeCmd = (this.m_CurrentCommand.Current as MenuCommand).CommandNode;    
            // Detached while a node is loaded, so setting its boot options does not write them
            // back into that node before the load has finished. Removing with a new delegate works
            // because delegates compare equal by target and method.
            _ctrlBootOptions.BootOptionsChanged -= new CtrlBootOptions.BootOptionsChangedHandler(_ctrlBootOptions_BootOptionsChanged);
            this.SetCurrentCommand(_xmlNodeCmd);         
            _ctrlBootOptions.BootOptionsChanged += new CtrlBootOptions.BootOptionsChangedHandler(_ctrlBootOptions_BootOptionsChanged);
        }
        #endregion


        #region Control Designer code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer variable. For the Control Designer 
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._panel1_SelectCommand = new System.Windows.Forms.Panel();
            this._tablePanel = new System.Windows.Forms.TableLayoutPanel();
            this._ctrlCmdTypeAndParams = new CtrlCmdTypeAndParams();
            this._ctrlBootOptions = new CtrlBootOptions();
            this._gbCommand = new System.Windows.Forms.GroupBox();
            this._lbCmdComment = new System.Windows.Forms.Label();
            this._cbCommand = new System.Windows.Forms.ComboBox();
            this._lbCommand = new System.Windows.Forms.Label();
            this._panel1_SelectCommand.SuspendLayout();
            this._tablePanel.SuspendLayout();
            this._gbCommand.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panel1_SelectCommand
            // 
            this._panel1_SelectCommand.Controls.Add(this._tablePanel);
            this._panel1_SelectCommand.Controls.Add(this._gbCommand);
            this._panel1_SelectCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel1_SelectCommand.Location = new System.Drawing.Point(0, 0);
            this._panel1_SelectCommand.MinimumSize = new System.Drawing.Size(400, 300);
            this._panel1_SelectCommand.Name = "_panel1_SelectCommand";
            this._panel1_SelectCommand.Size = new System.Drawing.Size(788, 597);
            this._panel1_SelectCommand.TabIndex = 0;
            // 
            // _tablePanel
            // 
            this._tablePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tablePanel.ColumnCount = 2;
            this._tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tablePanel.Controls.Add(this._ctrlCmdTypeAndParams, 0, 0);
            this._tablePanel.Controls.Add(this._ctrlBootOptions, 1, 0);
            this._tablePanel.Location = new System.Drawing.Point(3, 96);
            this._tablePanel.Name = "_tablePanel";
            this._tablePanel.RowCount = 1;
            this._tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tablePanel.Size = new System.Drawing.Size(778, 490);
            this._tablePanel.TabIndex = 45;
            // 
            // _ctrlCmdTypeAndParams
            // 
            this._ctrlCmdTypeAndParams.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._ctrlCmdTypeAndParams.ConsoleHandle = ((uint)(0u));
            this._ctrlCmdTypeAndParams.Location = new System.Drawing.Point(3, 3);
            this._ctrlCmdTypeAndParams.Name = "_ctrlCmdTypeAndParams";
            this._ctrlCmdTypeAndParams.Size = new System.Drawing.Size(383, 478);
            this._ctrlCmdTypeAndParams.TabIndex = 1;
            // 
            // _ctrlBootOptions
            // 
            this._ctrlBootOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._ctrlBootOptions.Location = new System.Drawing.Point(392, 3);
            this._ctrlBootOptions.Name = "_ctrlBootOptions";
            this._ctrlBootOptions.Size = new System.Drawing.Size(383, 478);
            this._ctrlBootOptions.TabIndex = 2;
            // 
            // _gbCommand
            // 
            this._gbCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._gbCommand.BackColor = System.Drawing.SystemColors.Control;
            this._gbCommand.Controls.Add(this._lbCmdComment);
            this._gbCommand.Controls.Add(this._cbCommand);
            this._gbCommand.Controls.Add(this._lbCommand);
            this._gbCommand.Location = new System.Drawing.Point(6, 0);
            this._gbCommand.Name = "_gbCommand";
            this._gbCommand.Size = new System.Drawing.Size(772, 90);
            this._gbCommand.TabIndex = 0;
            this._gbCommand.TabStop = false;
            this._gbCommand.Text = "Remote control command1";
            // 
            // _lbCmdComment
            // 
            this._lbCmdComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lbCmdComment.Location = new System.Drawing.Point(9, 44);
            this._lbCmdComment.Name = "_lbCmdComment";
            this._lbCmdComment.Size = new System.Drawing.Size(757, 43);
            this._lbCmdComment.TabIndex = 2;
            this._lbCmdComment.Text = "Comment1";
            // 
            // _cbCommand
            // 
            this._cbCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbCommand.FormattingEnabled = true;
            this._cbCommand.Location = new System.Drawing.Point(102, 15);
            this._cbCommand.Name = "_cbCommand";
            this._cbCommand.Size = new System.Drawing.Size(229, 21);
            this._cbCommand.TabIndex = 1;
            // 
            // _lbCommand
            // 
            this._lbCommand.AutoSize = true;
            this._lbCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lbCommand.Location = new System.Drawing.Point(9, 20);
            this._lbCommand.Name = "_lbCommand";
            this._lbCommand.Size = new System.Drawing.Size(72, 13);
            this._lbCommand.TabIndex = 0;
            this._lbCommand.Text = "Command:1";
            // 
            // CtrlSendCustomCmd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panel1_SelectCommand);
            this.Name = "CtrlSendCustomCmd";
            this.Size = new System.Drawing.Size(788, 597);
            this._panel1_SelectCommand.ResumeLayout(false);
            this._tablePanel.ResumeLayout(false);
            this._gbCommand.ResumeLayout(false);
            this._gbCommand.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }

    /// <summary>
    /// Class used by the controls UI to memory-save all the necessary settings for the advanced boot command
    /// so the UI can refresh itself with current content any time the user scrolls up/down in the commands list.
    /// Also, implements a proper XML Serializer so client (calling) code can easily read this class as temporary data container before
    /// the final command is sent over the wire or saved to the XML document.
    /// </summary>
    public class XmlNodeCmd : System.Xml.Serialization.IXmlSerializable
    {
        /// <summary>
        /// Available types of boot sources used to override the 
        /// next normal system boot sequence. Based on the AMT SDK SpecialCommand list.
        /// </summary>
        public enum SpecialCommand : byte
        {
            /// <summary>
            /// normal operation: no configuration changes are scheduled.
            /// </summary>
            NOP = 0,
            /// <summary>
            /// boot system remotely from a <see cref="BootSourceEnum.BootFromNetwork"/> device.
            /// </summary>
            ForcePxeBoot = 1,
            /// <summary>
            /// boot system remotely from a <see cref="BootSourceEnum.BootFromHardDrive"/> device.
            /// </summary>
            ForceHardDriveBoot = 2,
            /// <summary>
            /// boot system from a <see cref="BootSourceEnum.BootFromHardDrive"/> device in safe mode.
            /// </summary>
            ForceHardDriveSafeModeBoot = 3,
            /// <summary>
            /// boot system locally from a <see cref="BootSourceEnum.ForceDiagnosticBoot"/> device.
            /// </summary>
            ForceDiagnosticsBoot = 4,
            /// <summary>
            /// boot system remotely from a <see cref="BootSourceEnum.BootFromCDDVD"/> device.
            /// </summary>
            ForceCdOrDvdBoot = 5,
            IntelOemCommand = 193
        }
        /// <summary>
        /// A numeric representation of all possible IDER configuration settings that are meaningful for 1.1 and 2.0.
        /// </summary>
        public enum SpecialCommandParameter : ushort
        {
            /// <summary>
            /// Enable IDE-Redirection
            /// </summary>
            UseIder = 0x0001,

            /// <summary>
            /// Schedule a BIOS reflash. (BIOS 2.0 and above only)
            /// </summary>
            ReflashBios = 0x0004,

            /// <summary>
            /// Launch BIOS Setup (valid on 1.1, BIOS versions 104 and above, not valid on 2.0 and 2.2)
            /// </summary>
            BiosSetup = 0x0008,

            /// <summary>
            /// Add a screen pause some portion of BIOS POST. (BIOS 2.0 and above only)
            /// </summary>
            BiosPause = 0x0020,

            /// <summary>
            /// combined ADD + IDE-R: use the provided remote CD
            /// </summary>
            IderBootCD = 0x0100,

            /// <summary>
            /// combined ADD + IDE-R: use the provided remote floppy
            /// </summary>
            IderBootFloppy = 0x0000
        }
        /// <summary>
        /// A numeric constant representing all default 1.1 (old) boot options.
        /// From command XmlNodeCmd.ReadXml, at case "BootOptionsType".
        /// 
        /// Previously, this type will include host's firmware verbosity options.
        /// </summary>
        public enum BootOptionsOld : ushort
        {
            LockPowerButton = 0x0002,
            LockResetButtons = 0x0004,
            LockKeyboard = 0x0020,
            LockSleepButton = 0x0040,
            UserPasswordBypass = 0x0800,
            ForceProgressEvents = 0x1000,
            FirmwareVerbositySystemdefault = 0x0000,
            FirmwareVerbosityQuiet = 0x4000,
            FirmwareVerbosityVerbose = 0x2000,
            FirmwareVerbosityScreenBlank = 0x6000,
            ConfigurationDataReset = 0x8000
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public XmlNodeCmd()
        {
        }

        /// <summary>
        /// Writes the current state of this object into big pile of bytes (XML Document) suitable
        /// for network transport.
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // Only the current element names are written, so saving a command read from the older
            // format converts it. Enum and bool ToString output is text that Enum.Parse and
            // bool.Parse in ReadXml accept back.
            writer.WriteElementString("RemoteControlCommandType", this.RemoteControlCommandType.ToString());
            writer.WriteElementString("BootSourceType", this.BootSourceType.ToString());
            writer.WriteElementString("BootSourceIndex", this.BootSourceIndex.ToString());
            writer.WriteElementString("BootOptions", this.BootOptions.ToString());
            writer.WriteElementString("FirmwareVerbosity", this.FirmwareVerbosity.ToString());
            writer.WriteElementString("OverrideCDPath", this.OverrideCDPath.ToString());
            writer.WriteElementString("OverrideFloppyPath", this.OverrideFloppyPath.ToString());
            writer.WriteElementString("IDERFloppyPath", this.IDERFloppyPath);
            writer.WriteElementString("IDERCDPath", this.IDERCDPath);
            writer.WriteElementString("GeneralUseRedirection", this.GeneralUseRedirection.ToString());
        }

        /// <summary>
        /// Reads the current state of this object from a big XML document stored in bytes.
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
            // Every field except RemoteControlCommandType is reset first, because the older
            // elements OR bits into BootOptions and would otherwise add to whatever a reused
            // object already holds. RemoteControlCommandType keeps its current value when the
            // element is absent, which is PowerUp for a new object.
            BootSourceType = BootSourceEnum.BootFromNone;
            BootSourceIndex = 0;
            BootOptions = BootOptionsFlags.Default;
            FirmwareVerbosity = FirmwareVerbosityEnum.Default;
            OverrideCDPath = false;
            OverrideFloppyPath = false;
            IDERFloppyPath = string.Empty;
            IDERCDPath = string.Empty;
            GeneralUseRedirection = false;

            // Reads past the wrapper element. Each pass of the loop below consumes one whole child
            // element, and MoveToContent skips whitespace and comments, so the loop stops at the
            // wrapper's closing tag.
            reader.ReadStartElement(); ;
            while (reader.MoveToContent() != XmlNodeType.EndElement)
            {
                string strElementName = reader.Name;
                string strValue = reader.ReadElementContentAsString();
                // Elements are applied in document order. The older elements OR into BootOptions,
                // but a later "BootOptions" element replaces the whole value, including any bits
                // added before it. Unknown names fall to default and are skipped.
                switch (strElementName)
                {
                    case "RemoteControlCommandType":
                        // Enum.Parse, ushort.Parse and bool.Parse throw on text they cannot
                        // convert, and the exception leaves ReadXml with the object partly filled.
                        this.RemoteControlCommandType = (RemoteControlCommand)Enum.Parse(typeof(RemoteControlCommand), strValue);
                        break;

                    case "SpecialCommandType":
                        // Converts the older special command into a boot source. NOP,
                        // IntelOemCommand and any other value become BootFromNone.
                        switch ((SpecialCommand)Enum.Parse(typeof(XmlNodeCmd.SpecialCommand), strValue))
                        {
                            case SpecialCommand.ForceCdOrDvdBoot:
                                this.BootSourceType = BootSourceEnum.BootFromCDDVD;
                                break;
                            case SpecialCommand.ForceDiagnosticsBoot:
                                this.BootSourceType = BootSourceEnum.ForceDiagnosticBoot;
                                break;
                            case SpecialCommand.ForceHardDriveBoot:
                                this.BootSourceType = BootSourceEnum.BootFromHardDrive;
                                break;
                            case SpecialCommand.ForcePxeBoot:
                                this.BootSourceType = BootSourceEnum.BootFromNetwork;
                                break;
                            case SpecialCommand.ForceHardDriveSafeModeBoot:
                                // Safe mode has no boot source of its own, so it becomes a hard
                                // drive boot plus the ForceBootSafeMode flag.
                                this.BootSourceType = BootSourceEnum.BootFromHardDrive;
                                this.BootOptions = this.BootOptions | BootOptionsFlags.ForceBootSafeMode;
                                break;
                            default:
                                this.BootSourceType = BootSourceEnum.BootFromNone;
                                break;
                        }
                        break;

                    case "SpecialParametersType":
                        ushort usSpecialParameterCommand = ushort.Parse(strValue);
                        if ((usSpecialParameterCommand & (ushort)XmlNodeCmd.SpecialCommandParameter.BiosPause) == (ushort)XmlNodeCmd.SpecialCommandParameter.BiosPause)
                        {
                            this.BootOptions = this.BootOptions | BootOptionsFlags.BiosPause;
                        }
                        if ((usSpecialParameterCommand & (ushort)XmlNodeCmd.SpecialCommandParameter.BiosSetup) == (ushort)XmlNodeCmd.SpecialCommandParameter.BiosSetup)
                        {
                            this.BootOptions = this.BootOptions | BootOptionsFlags.BiosSetup;
                        }
                        if ((usSpecialParameterCommand & (ushort)XmlNodeCmd.SpecialCommandParameter.ReflashBios) == (ushort)XmlNodeCmd.SpecialCommandParameter.ReflashBios)
                        {
                            this.BootOptions = this.BootOptions | BootOptionsFlags.BiosReflash;
                        }
                        // IderBootFloppy is zero, so the floppy test below always passes. With
                        // UseIder set, the CD bit picks the CD and anything else picks the floppy.
                        // For example, 0x0101 gives IderBootCd and 0x0001 gives
                        // IderBootFloppyOrRImage. Without UseIder the boot source is left
                        // unchanged.
                        if ((usSpecialParameterCommand & (ushort)XmlNodeCmd.SpecialCommandParameter.UseIder) == (ushort)XmlNodeCmd.SpecialCommandParameter.UseIder)
                        {
                            if ((usSpecialParameterCommand & (ushort)XmlNodeCmd.SpecialCommandParameter.IderBootCD) == (ushort)XmlNodeCmd.SpecialCommandParameter.IderBootCD)
                            {
                                this.BootSourceType = BootSourceEnum.IderBootCd;
                            }
                            else if ((usSpecialParameterCommand & (ushort)XmlNodeCmd.SpecialCommandParameter.IderBootFloppy) == (ushort)XmlNodeCmd.SpecialCommandParameter.IderBootFloppy)
                            {
                                this.BootSourceType = BootSourceEnum.IderBootFloppyOrRImage;
                            }
                        }
                        break;

                    case "BootOptionsType":
                        ushort usBootOption = ushort.Parse(strValue);
                        // The verbosity values form a two-bit field, with 0x6000 = 0x2000 |
                        // 0x4000. ScreenBlank must be tested first, because 0x6000 would also pass
                        // the Quiet and Verbose tests. SystemDefault is zero, so its test always
                        // passes, and it is the value used when neither bit is set. This element
                        // therefore always sets FirmwareVerbosity.
                        if ((usBootOption & (ushort)XmlNodeCmd.BootOptionsOld.FirmwareVerbosityScreenBlank) == (ushort)XmlNodeCmd.BootOptionsOld.FirmwareVerbosityScreenBlank)
                        {
                            this.FirmwareVerbosity = FirmwareVerbosityEnum.ScreenBlank;
                        }
                        else if ((usBootOption & (ushort)XmlNodeCmd.BootOptionsOld.FirmwareVerbosityQuiet) == (ushort)XmlNodeCmd.BootOptionsOld.FirmwareVerbosityQuiet)
                        {
                            this.FirmwareVerbosity = FirmwareVerbosityEnum.Quiet;
                        }
                        else if ((usBootOption & (ushort)XmlNodeCmd.BootOptionsOld.FirmwareVerbosityVerbose) == (ushort)XmlNodeCmd.BootOptionsOld.FirmwareVerbosityVerbose)
                        {
                            this.FirmwareVerbosity = FirmwareVerbosityEnum.Verbose;
                        }
                        else if ((usBootOption & (ushort)XmlNodeCmd.BootOptionsOld.FirmwareVerbositySystemdefault) == (ushort)XmlNodeCmd.BootOptionsOld.FirmwareVerbositySystemdefault)
                        {
                            this.FirmwareVerbosity = FirmwareVerbosityEnum.SystemDefault;
                        }
                        if ((usBootOption & (ushort)XmlNodeCmd.BootOptionsOld.ConfigurationDataReset) == (ushort)XmlNodeCmd.BootOptionsOld.ConfigurationDataReset)
                        {
                            this.BootOptions = this.BootOptions | BootOptionsFlags.ConfigurationDataReset;
                        }
                        if ((usBootOption & (ushort)XmlNodeCmd.BootOptionsOld.ForceProgressEvents) == (ushort)XmlNodeCmd.BootOptionsOld.ForceProgressEvents)
                        {
                            this.BootOptions = this.BootOptions | BootOptionsFlags.ForceProgressEvents;
                        }
                        if ((usBootOption & (ushort)XmlNodeCmd.BootOptionsOld.LockKeyboard) == (ushort)XmlNodeCmd.BootOptionsOld.LockKeyboard)
                        {
                            this.BootOptions = this.BootOptions | BootOptionsFlags.LockKeyboard;
                        }
                        if ((usBootOption & (ushort)XmlNodeCmd.BootOptionsOld.LockPowerButton) == (ushort)XmlNodeCmd.BootOptionsOld.LockPowerButton)
                        {
                            this.BootOptions = this.BootOptions | BootOptionsFlags.LockPowerButton;
                        }
                        if ((usBootOption & (ushort)XmlNodeCmd.BootOptionsOld.LockResetButtons) == (ushort)XmlNodeCmd.BootOptionsOld.LockResetButtons)
                        {
                            this.BootOptions = this.BootOptions | BootOptionsFlags.LockResetButtons;
                        }
                        if ((usBootOption & (ushort)XmlNodeCmd.BootOptionsOld.LockSleepButton) == (ushort)XmlNodeCmd.BootOptionsOld.LockSleepButton)
                        {
                            this.BootOptions = this.BootOptions | BootOptionsFlags.LockSleepButton;
                        }
                        if ((usBootOption & (ushort)XmlNodeCmd.BootOptionsOld.UserPasswordBypass) == (ushort)XmlNodeCmd.BootOptionsOld.UserPasswordBypass)
                        {
                            this.BootOptions = this.BootOptions | BootOptionsFlags.BypassUserPwd;
                        }
                        break;

                    case "OEMParametersType":
                        // Only UseSol maps to a flag. Other values are ignored, but they must
                        // still parse as OemParameterType.
                        if ((OemParameterType)(Enum.Parse(typeof(OemParameterType), strValue)) == OemParameterType.UseSol)
                        {
                            this.BootOptions = this.BootOptions | BootOptionsFlags.UseSol;
                        }
                        break;

                    case "BootSourceType":
                        this.BootSourceType = (BootSourceEnum)Enum.Parse(typeof(BootSourceEnum), strValue);
                        break;

                    case "BootSourceIndex":
                        // Values outside 0..65535 make ushort.Parse throw.
                        this.BootSourceIndex = ushort.Parse(strValue);
                        break;

                    case "BootOptions":
                        this.BootOptions = (BootOptionsFlags)Enum.Parse(typeof(BootOptionsFlags), strValue);
                        break;

                    case "FirmwareVerbosity":
                        this.FirmwareVerbosity = (FirmwareVerbosityEnum)Enum.Parse(typeof(FirmwareVerbosityEnum), strValue);
                        break;

                    case "OverrideCDPath":
                        this.OverrideCDPath = bool.Parse(strValue);
                        break;

                    case "OverrideFloppyPath":
                        this.OverrideFloppyPath = bool.Parse(strValue);
                        break;

                    case "IDERFloppyPath":
                        this.IDERFloppyPath = strValue;
                        break;

                    case "IDERCDPath":
                        this.IDERCDPath = strValue;
                        break;

                    case "GeneralUseRedirection":
                        this.GeneralUseRedirection = bool.Parse(strValue);
                        break;

                    default:
                        break;
                }
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// IXmlSerializable requires this method. No schema is provided.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }


        /// <summary>
        /// Indication if boot using CD/DVD and path overridden.
        /// </summary>
        public bool OverrideCDPath;

        /// <summary>
        /// Indication if boot using floppy and path overridden.
        /// </summary>
        public bool OverrideFloppyPath;

        /// <summary>
        ///  path of the CD file to boot from
        /// </summary>
        public string IDERCDPath = string.Empty;

        /// <summary>
        ///  path of the floppy file to boot from
        /// </summary>
        public string IDERFloppyPath = string.Empty;

        /// <summary>
        /// type of this Boot Options command 
        /// </summary>
        public RemoteControlCommand RemoteControlCommandType = RemoteControlCommand.PowerUp;

        /// <summary>
        /// Type of boot source.
        /// </summary>
        public BootSourceEnum BootSourceType;

        /// <summary>
        /// Index of the boot source in the list of devices. Only considered in conjunction with <see cref="BootSourceType"/>.
        /// </summary>
        public ushort BootSourceIndex;

        /// <summary>
        /// Boot options.
        /// </summary>
        public BootOptionsFlags BootOptions;

        /// <summary>
        /// Firmware verbosity, determines the state of pre-boot text and logo in the end platform.
        /// </summary>
        public FirmwareVerbosityEnum FirmwareVerbosity;

        public bool GeneralUseRedirection;
    }
}
