namespace RALSATOR.CustomCommand
{
    partial class OverrideIDERPathsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this._gbCDPath = new System.Windows.Forms.GroupBox();
            this._cbCDRom = new System.Windows.Forms.ComboBox();
            this._btnCDBrowse = new System.Windows.Forms.Button();
            this._tbCdROM = new System.Windows.Forms.TextBox();
            this._rbCDImage = new System.Windows.Forms.RadioButton();
            this._rbCDDisk = new System.Windows.Forms.RadioButton();
            this._panelFloppy = new System.Windows.Forms.Panel();
            this._gbFloppyPath = new System.Windows.Forms.GroupBox();
            this._cbFloppy = new System.Windows.Forms.ComboBox();
            this._btnFloppyBrowse = new System.Windows.Forms.Button();
            this._tbFloppy = new System.Windows.Forms.TextBox();
            this._rbFloppyImage = new System.Windows.Forms.RadioButton();
            this._rbFloppyDisk = new System.Windows.Forms.RadioButton();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOk = new System.Windows.Forms.Button();
            this._overrideCDFloppyPathDlg = new System.Windows.Forms.OpenFileDialog();
            this._gbCDPath.SuspendLayout();
            this._panelFloppy.SuspendLayout();
            this._gbFloppyPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gbCDPath
            // 
            this._gbCDPath.Controls.Add(this._cbCDRom);
            this._gbCDPath.Controls.Add(this._btnCDBrowse);
            this._gbCDPath.Controls.Add(this._tbCdROM);
            this._gbCDPath.Controls.Add(this._rbCDImage);
            this._gbCDPath.Controls.Add(this._rbCDDisk);
            this._gbCDPath.Location = new System.Drawing.Point(8, 6);
            this._gbCDPath.Name = "_gbCDPath";
            this._gbCDPath.Size = new System.Drawing.Size(385, 121);
            this._gbCDPath.TabIndex = 0;
            this._gbCDPath.TabStop = false;
            this._gbCDPath.Text = "Override CD redirection path1";
            // 
            // _cbCDRom
            // 
            this._cbCDRom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbCDRom.FormattingEnabled = true;
            this._cbCDRom.Location = new System.Drawing.Point(227, 32);
            this._cbCDRom.Name = "_cbCDRom";
            this._cbCDRom.Size = new System.Drawing.Size(72, 21);
            this._cbCDRom.TabIndex = 1;
            // 
            // _btnCDBrowse
            // 
            this._btnCDBrowse.Location = new System.Drawing.Point(326, 89);
            this._btnCDBrowse.Name = "_btnCDBrowse";
            this._btnCDBrowse.Size = new System.Drawing.Size(29, 23);
            this._btnCDBrowse.TabIndex = 4;
            this._btnCDBrowse.Text = "...";
            this._btnCDBrowse.UseVisualStyleBackColor = true;
            this._btnCDBrowse.Click += new System.EventHandler(this._btnCDBrowse_Click);
            // 
            // _tbCdROM
            // 
            this._tbCdROM.Location = new System.Drawing.Point(32, 91);
            this._tbCdROM.Margin = new System.Windows.Forms.Padding(11);
            this._tbCdROM.Name = "_tbCdROM";
            this._tbCdROM.Size = new System.Drawing.Size(283, 20);
            this._tbCdROM.TabIndex = 3;
            // 
            // _rbCDImage
            // 
            this._rbCDImage.AutoSize = true;
            this._rbCDImage.Location = new System.Drawing.Point(15, 63);
            this._rbCDImage.Margin = new System.Windows.Forms.Padding(0);
            this._rbCDImage.Name = "_rbCDImage";
            this._rbCDImage.Size = new System.Drawing.Size(154, 17);
            this._rbCDImage.TabIndex = 2;
            this._rbCDImage.TabStop = true;
            this._rbCDImage.Text = "Redirect to ISO image file:1";
            this._rbCDImage.UseVisualStyleBackColor = true;
            // 
            // _rbCDDisk
            // 
            this._rbCDDisk.Location = new System.Drawing.Point(15, 23);
            this._rbCDDisk.Margin = new System.Windows.Forms.Padding(7);
            this._rbCDDisk.Name = "_rbCDDisk";
            this._rbCDDisk.Size = new System.Drawing.Size(195, 37);
            this._rbCDDisk.TabIndex = 0;
            this._rbCDDisk.TabStop = true;
            this._rbCDDisk.Text = "Redirect to local CD drive:1";
            this._rbCDDisk.UseVisualStyleBackColor = true;
            // 
            // _panelFloppy
            // 
            this._panelFloppy.Controls.Add(this._gbFloppyPath);
            this._panelFloppy.Location = new System.Drawing.Point(8, 6);
            this._panelFloppy.Name = "_panelFloppy";
            this._panelFloppy.Size = new System.Drawing.Size(385, 121);
            this._panelFloppy.TabIndex = 7;
            // 
            // _gbFloppyPath
            // 
            this._gbFloppyPath.Controls.Add(this._cbFloppy);
            this._gbFloppyPath.Controls.Add(this._btnFloppyBrowse);
            this._gbFloppyPath.Controls.Add(this._tbFloppy);
            this._gbFloppyPath.Controls.Add(this._rbFloppyImage);
            this._gbFloppyPath.Controls.Add(this._rbFloppyDisk);
            this._gbFloppyPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gbFloppyPath.Location = new System.Drawing.Point(0, 0);
            this._gbFloppyPath.Name = "_gbFloppyPath";
            this._gbFloppyPath.Size = new System.Drawing.Size(385, 121);
            this._gbFloppyPath.TabIndex = 0;
            this._gbFloppyPath.TabStop = false;
            this._gbFloppyPath.Text = "Override Floppy Redirection Path1";
            // 
            // _cbFloppy
            // 
            this._cbFloppy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbFloppy.FormattingEnabled = true;
            this._cbFloppy.Location = new System.Drawing.Point(234, 27);
            this._cbFloppy.Name = "_cbFloppy";
            this._cbFloppy.Size = new System.Drawing.Size(72, 21);
            this._cbFloppy.TabIndex = 1;
            // 
            // _btnFloppyBrowse
            // 
            this._btnFloppyBrowse.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._btnFloppyBrowse.Location = new System.Drawing.Point(337, 79);
            this._btnFloppyBrowse.Name = "_btnFloppyBrowse";
            this._btnFloppyBrowse.Size = new System.Drawing.Size(29, 23);
            this._btnFloppyBrowse.TabIndex = 4;
            this._btnFloppyBrowse.Text = "...";
            this._btnFloppyBrowse.UseVisualStyleBackColor = true;
            this._btnFloppyBrowse.Click += new System.EventHandler(this._btnFloppyBrowse_Click);
            // 
            // _tbFloppy
            // 
            this._tbFloppy.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._tbFloppy.Location = new System.Drawing.Point(41, 81);
            this._tbFloppy.Margin = new System.Windows.Forms.Padding(11);
            this._tbFloppy.Name = "_tbFloppy";
            this._tbFloppy.Size = new System.Drawing.Size(281, 20);
            this._tbFloppy.TabIndex = 3;
            // 
            // _rbFloppyImage
            // 
            this._rbFloppyImage.AutoSize = true;
            this._rbFloppyImage.Location = new System.Drawing.Point(23, 55);
            this._rbFloppyImage.Margin = new System.Windows.Forms.Padding(0);
            this._rbFloppyImage.Name = "_rbFloppyImage";
            this._rbFloppyImage.Size = new System.Drawing.Size(133, 17);
            this._rbFloppyImage.TabIndex = 2;
            this._rbFloppyImage.TabStop = true;
            this._rbFloppyImage.Text = "Redirect to image file:1";
            this._rbFloppyImage.UseVisualStyleBackColor = true;
            // 
            // _rbFloppyDisk
            // 
            this._rbFloppyDisk.Location = new System.Drawing.Point(23, 18);
            this._rbFloppyDisk.Margin = new System.Windows.Forms.Padding(0);
            this._rbFloppyDisk.Name = "_rbFloppyDisk";
            this._rbFloppyDisk.Size = new System.Drawing.Size(194, 37);
            this._rbFloppyDisk.TabIndex = 0;
            this._rbFloppyDisk.TabStop = true;
            this._rbFloppyDisk.Text = "Redirect to local floppy drive:1";
            this._rbFloppyDisk.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(318, 142);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 1;
            this._btnCancel.Text = "Cancel1";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOk
            // 
            this._btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._btnOk.Location = new System.Drawing.Point(237, 142);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 0;
            this._btnOk.Text = "OK1";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _overrideCDFloppyPathDlg
            // 
            this._overrideCDFloppyPathDlg.Filter = "IMG files|*.img";
            // 
            // OverrideIDERPathsDialog
            // 
            this.AcceptButton = this._btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(402, 174);
            this.Controls.Add(this._panelFloppy);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._gbCDPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OverrideIDERPathsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OverrideIDERPaths1";
            this._gbCDPath.ResumeLayout(false);
            this._gbCDPath.PerformLayout();
            this._panelFloppy.ResumeLayout(false);
            this._gbFloppyPath.ResumeLayout(false);
            this._gbFloppyPath.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox _gbCDPath;
        private System.Windows.Forms.ComboBox _cbCDRom;
        private System.Windows.Forms.Button _btnCDBrowse;
        private System.Windows.Forms.TextBox _tbCdROM;
        private System.Windows.Forms.RadioButton _rbCDImage;
        private System.Windows.Forms.RadioButton _rbCDDisk;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.OpenFileDialog _overrideCDFloppyPathDlg;
        private System.Windows.Forms.GroupBox _gbFloppyPath;
        private System.Windows.Forms.ComboBox _cbFloppy;
        private System.Windows.Forms.Button _btnFloppyBrowse;
        private System.Windows.Forms.TextBox _tbFloppy;
        private System.Windows.Forms.RadioButton _rbFloppyImage;
        private System.Windows.Forms.RadioButton _rbFloppyDisk;
        private System.Windows.Forms.Panel _panelFloppy;
    }
}
