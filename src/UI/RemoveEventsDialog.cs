/*
 * Only collects the answer. It sets up its texts once in the constructor, and each button closes
 * the modal dialog with its fixed DialogResult, so the caller acts on the value ShowDialog
 * returns. Enter chooses Yes and Escape chooses Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RALSATOR.UI
{
    /// <summary>
    /// Asks whether the event log is saved to a file before it is cleared. ShowDialog returns Yes
    /// (save, then clear), No (clear without saving) or Cancel (do nothing).
    /// </summary>
    public class RemoveEventsDialog : Form
    {
        private readonly uint _handle;
        private Label _lblMessage;
        private Button _btnYes;
        private Button _btnNo;
        private Button _btnCancel;
        private IContainer components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="consoleHandle">The console whose brand the title shows.</param>
        public RemoveEventsDialog(uint consoleHandle)
        {
            _handle = consoleHandle;
            // Must run before the resource calls below, because they set texts on the controls it
            // creates.
            InitializeComponent();

            WinFormsResourceProxy resourceProxy = WinFormsResourceProxy.Instance;
            // The handle is used only here, to put the console's brand into the localized title;
            // if formatting fails, TryFormat returns the text unformatted.
            this.Text = ResourceFormatHelper.TryFormat(resourceProxy.GetResourceString(this), AmtConsole.GetBrand(_handle));
            resourceProxy.SetString(_lblMessage);
            resourceProxy.SetString(_btnYes);
            resourceProxy.SetString(_btnNo);
            resourceProxy.SetString(_btnCancel);
            resourceProxy.SetRTL(this);
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblMessage = new System.Windows.Forms.Label();
            this._btnYes = new System.Windows.Forms.Button();
            this._btnNo = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblMessage
            // 
            this._lblMessage.Location = new System.Drawing.Point(12, 12);
            this._lblMessage.Name = "_lblMessage";
            this._lblMessage.Size = new System.Drawing.Size(330, 42);
            this._lblMessage.TabIndex = 0;
            this._lblMessage.Text = "Save the event log to a file before removing all events?1";
            // 
            // _btnYes
            // 
            this._btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this._btnYes.Location = new System.Drawing.Point(105, 62);
            this._btnYes.Name = "_btnYes";
            this._btnYes.Size = new System.Drawing.Size(75, 23);
            this._btnYes.TabIndex = 1;
            this._btnYes.Text = "Yes1";
            this._btnYes.UseVisualStyleBackColor = true;
            // 
            // _btnNo
            // 
            this._btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this._btnNo.Location = new System.Drawing.Point(186, 62);
            this._btnNo.Name = "_btnNo";
            this._btnNo.Size = new System.Drawing.Size(75, 23);
            this._btnNo.TabIndex = 2;
            this._btnNo.Text = "No1";
            this._btnNo.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(267, 62);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "Cancel1";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // RemoveEventsDialog
            // 
            this.AcceptButton = this._btnYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 97);
            this.Controls.Add(this._lblMessage);
            this.Controls.Add(this._btnYes);
            this.Controls.Add(this._btnNo);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoveEventsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remove All Events1";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
