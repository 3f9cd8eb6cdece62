/*
 * Shows a log or other long text read-only under a message label, with a Close button that closes
 * the form. The constructor builds the controls, fills the text box, then sets the caption from a
 * resource string formatted with the brand for the given handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALSATOR.UI
{
	/// <summary>
	/// Dialog for displaying detailed messages, such as the log.
	/// </summary>
	public class DetailedErrorDialog : System.Windows.Forms.Form
	{
		private readonly uint _handle;
		private System.Windows.Forms.Button _btnClose;
		private System.Windows.Forms.TextBox _textBoxLog;
		private System.Windows.Forms.Label _lblMessage;
		private System.ComponentModel.IContainer components = null;

		public DetailedErrorDialog(string logMessage, uint handle)
		{
			// Must come first: the text box, label and button are created only here, so using them
			// earlier would throw.
			InitializeComponent();

			_textBoxLog.Text = logMessage;
			_handle = handle;
            // Needs _handle set on the line above, and replaces the caption set in
            // InitializeComponent.
            this.Text = ResourceFormatHelper.TryFormat(WinFormsResourceProxy.Instance.GetResourceString(this), AmtConsole.GetBrand(_handle));

            WinFormsResourceProxy.Instance.SetString(_lblMessage);
			WinFormsResourceProxy.Instance.SetString(_btnClose);
			WinFormsResourceProxy.Instance.SetRTL(this);
		}

		private void _btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this._btnClose = new System.Windows.Forms.Button();
			this._textBoxLog = new System.Windows.Forms.TextBox();
			this._lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _btnClose
			// 
			this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnClose.Location = new System.Drawing.Point(324, 332);
			this._btnClose.Name = "_btnClose";
			this._btnClose.Size = new System.Drawing.Size(75, 23);
			this._btnClose.TabIndex = 0;
			this._btnClose.Text = "Close1";
			this._btnClose.UseVisualStyleBackColor = true;
			this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
			// 
			// _textBoxLog
			// 
			this._textBoxLog.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this._textBoxLog.Location = new System.Drawing.Point(10, 56);
			this._textBoxLog.Margin = new System.Windows.Forms.Padding(3, 3, 3, 7);
			this._textBoxLog.Multiline = true;
			this._textBoxLog.Name = "_textBoxLog";
			this._textBoxLog.ReadOnly = true;
			this._textBoxLog.Size = new System.Drawing.Size(389, 266);
			this._textBoxLog.TabIndex = 1;
			// 
			// _lblMessage
			// 
			this._lblMessage.Location = new System.Drawing.Point(11, 11);
			this._lblMessage.Name = "_lblMessage";
			this._lblMessage.Size = new System.Drawing.Size(388, 42);
			this._lblMessage.TabIndex = 2;
			this._lblMessage.Text = "label";
			// 
			// DetailedErrorDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(409, 365);
			this.Controls.Add(this._lblMessage);
			this.Controls.Add(this._textBoxLog);
			this.Controls.Add(this._btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DetailedErrorDialog";
			this.Padding = new System.Windows.Forms.Padding(7);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CalteRix AMT Console1";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
