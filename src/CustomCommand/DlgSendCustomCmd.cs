/*
 * Hosts the command editor panel above a bottom bar with one send button. Clicking send stores the
 * panel's formatted command in _xmlnode and raises SendCommand with fresh arguments. It then
 * copies any non-null CD or floppy path the handler set back into the panel. With no handler
 * subscribed, only _xmlnode changes.
 */
using System;
using System.Windows.Forms;
using Intel.Manageability.BootControl;

using RALSATOR.UI;

namespace RALSATOR.CustomCommand
{
    /// <summary>
    /// Dialog that sends a one-off command: the command editor and its send button.
    /// </summary>
    public class DlgSendCustomCmd : Form
    {
        private readonly CtrlSendCustomCmd _sendCustomCmdPanel;
        private Panel _panelButtons;
        private Button _btnSendCommand;

        /// <summary>
        /// The command last formatted by the send button.
        /// </summary>
        public XmlNodeCmd _xmlnode;

        /// <summary>
        /// Raised when the user sends the command; the handler reads <see cref="_xmlnode"/>.
        /// </summary>
        public event EventHandler<CustomCommandEventArgs> SendCommand;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DlgSendCustomCmd(BootCapabilities capabilities, uint consoleHandle)
        {
            // InitializeComponent must run first to create the bottom-docked button bar. The panel
            // is brought to the front so that, being docked last, its fill takes only the space
            // the bar leaves.
            InitializeComponent();
            _sendCustomCmdPanel = new CtrlSendCustomCmd(capabilities, consoleHandle);
            _sendCustomCmdPanel.Dock = DockStyle.Fill;
            this.Controls.Add(_sendCustomCmdPanel);
            _sendCustomCmdPanel.BringToFront();

            WinFormsResourceProxy resourceString = WinFormsResourceProxy.Instance;
            resourceString.SetString(this);
            // Set after SetString, this replaces the designer's placeholder text with the button's
            // own resource string.
            _btnSendCommand.Text = resourceString.GetResourceString("RALSATOR_CustomCommand_CtrlSendCustomCmd_panel1_SelectCommand_btSendCommand");
            resourceString.SetRTL(this);
        }

        private void _btnSendCommand_Click(object sender, EventArgs e)
        {
            // _xmlnode is updated before the handler check, so it holds the latest command even
            // when nobody listens. Handlers read the command from the dialog, not from the
            // arguments.
            _xmlnode = _sendCustomCmdPanel.GetFormattedCommand();
            if (SendCommand == null)
            {
                return;
            }

            CustomCommandEventArgs args = new CustomCommandEventArgs();
            // The arguments reach the handler with null paths and no CommandName. Any path the
            // handler leaves null keeps the panel's current path.
            SendCommand(this, args);

            // Only non-null paths from the handler replace the panel's paths.
            if (args.UpdatedCdPath != null)
            {
                _sendCustomCmdPanel.UpdatedCdPath = args.UpdatedCdPath;
            }

            if (args.UpdatedFloppyPath != null)
            {
                _sendCustomCmdPanel.UpdatedFloppyPath = args.UpdatedFloppyPath;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._panelButtons = new System.Windows.Forms.Panel();
            this._btnSendCommand = new System.Windows.Forms.Button();
            this._panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelButtons
            // 
            this._panelButtons.Controls.Add(this._btnSendCommand);
            this._panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelButtons.Location = new System.Drawing.Point(0, 597);
            this._panelButtons.Name = "_panelButtons";
            this._panelButtons.Size = new System.Drawing.Size(788, 35);
            this._panelButtons.TabIndex = 1;
            // 
            // _btnSendCommand
            // 
            this._btnSendCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSendCommand.Location = new System.Drawing.Point(676, 6);
            this._btnSendCommand.Name = "_btnSendCommand";
            this._btnSendCommand.Size = new System.Drawing.Size(100, 23);
            this._btnSendCommand.TabIndex = 0;
            this._btnSendCommand.Text = "Send command1";
            this._btnSendCommand.UseVisualStyleBackColor = true;
            this._btnSendCommand.Click += new System.EventHandler(this._btnSendCommand_Click);
            // 
            // DlgSendCustomCmd
            // 
            this.AcceptButton = this._btnSendCommand;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 632);
            this.Controls.Add(this._panelButtons);
            this.MinimizeBox = false;
            this.Name = "DlgSendCustomCmd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send Command1";
            this._panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
