namespace RALSATOR.CustomCommand
{
    partial class CtrlBootOptions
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._gbBootOptions = new System.Windows.Forms.GroupBox();
            this._lbAdvancedOptions = new System.Windows.Forms.Label();
            this._lbLock = new System.Windows.Forms.Label();
            this._lbCommentUserPass = new System.Windows.Forms.Label();
            this._lbCommentConfigReset = new System.Windows.Forms.Label();
            this._lbCommentForcedProgressEvent = new System.Windows.Forms.Label();
            this._rbVerbosityQuiet = new System.Windows.Forms.RadioButton();
            this._chbDataReset = new System.Windows.Forms.CheckBox();
            this._chbLockPowerBt = new System.Windows.Forms.CheckBox();
            this._rbVerbosityScreenBlank = new System.Windows.Forms.RadioButton();
            this._chbLockResetBt = new System.Windows.Forms.CheckBox();
            this._chbLockKeyboard = new System.Windows.Forms.CheckBox();
            this._rbVerbosityVerbose = new System.Windows.Forms.RadioButton();
            this._chbLockSleepBt = new System.Windows.Forms.CheckBox();
            this._chbUserPass = new System.Windows.Forms.CheckBox();
            this._rbVerbosityDefault = new System.Windows.Forms.RadioButton();
            this._chbForcedEvents = new System.Windows.Forms.CheckBox();
            this._lbFirmwareVerbosity = new System.Windows.Forms.Label();
            this._gbBootOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gbBootOptions
            // 
            this._gbBootOptions.Controls.Add(this._lbAdvancedOptions);
            this._gbBootOptions.Controls.Add(this._lbLock);
            this._gbBootOptions.Controls.Add(this._lbCommentUserPass);
            this._gbBootOptions.Controls.Add(this._lbCommentConfigReset);
            this._gbBootOptions.Controls.Add(this._lbCommentForcedProgressEvent);
            this._gbBootOptions.Controls.Add(this._rbVerbosityQuiet);
            this._gbBootOptions.Controls.Add(this._chbDataReset);
            this._gbBootOptions.Controls.Add(this._chbLockPowerBt);
            this._gbBootOptions.Controls.Add(this._rbVerbosityScreenBlank);
            this._gbBootOptions.Controls.Add(this._chbLockResetBt);
            this._gbBootOptions.Controls.Add(this._chbLockKeyboard);
            this._gbBootOptions.Controls.Add(this._rbVerbosityVerbose);
            this._gbBootOptions.Controls.Add(this._chbLockSleepBt);
            this._gbBootOptions.Controls.Add(this._chbUserPass);
            this._gbBootOptions.Controls.Add(this._rbVerbosityDefault);
            this._gbBootOptions.Controls.Add(this._chbForcedEvents);
            this._gbBootOptions.Controls.Add(this._lbFirmwareVerbosity);
            this._gbBootOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gbBootOptions.Location = new System.Drawing.Point(0, 0);
            this._gbBootOptions.Name = "_gbBootOptions";
            this._gbBootOptions.Size = new System.Drawing.Size(373, 478);
            this._gbBootOptions.TabIndex = 0;
            this._gbBootOptions.TabStop = false;
            this._gbBootOptions.Text = "Boot options1";
            // 
            // _lbAdvancedOptions
            // 
            this._lbAdvancedOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._lbAdvancedOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lbAdvancedOptions.Location = new System.Drawing.Point(10, 253);
            this._lbAdvancedOptions.Name = "_lbAdvancedOptions";
            this._lbAdvancedOptions.Size = new System.Drawing.Size(357, 18);
            this._lbAdvancedOptions.TabIndex = 10;
            this._lbAdvancedOptions.Text = "Advanced boot options:1";
            // 
            // _lbLock
            // 
            this._lbLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._lbLock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lbLock.Location = new System.Drawing.Point(10, 20);
            this._lbLock.Name = "_lbLock";
            this._lbLock.Size = new System.Drawing.Size(357, 18);
            this._lbLock.TabIndex = 0;
            this._lbLock.Text = "Lock remote input devices:1";
            // 
            // _lbCommentUserPass
            // 
            this._lbCommentUserPass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._lbCommentUserPass.Location = new System.Drawing.Point(46, 294);
            this._lbCommentUserPass.Name = "_lbCommentUserPass";
            this._lbCommentUserPass.Size = new System.Drawing.Size(304, 41);
            this._lbCommentUserPass.TabIndex = 12;
            this._lbCommentUserPass.Text = "comment1";
            // 
            // _lbCommentConfigReset
            // 
            this._lbCommentConfigReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._lbCommentConfigReset.Location = new System.Drawing.Point(46, 418);
            this._lbCommentConfigReset.Name = "_lbCommentConfigReset";
            this._lbCommentConfigReset.Size = new System.Drawing.Size(304, 45);
            this._lbCommentConfigReset.TabIndex = 16;
            this._lbCommentConfigReset.Text = "comment1";
            // 
            // _lbCommentForcedProgressEvent
            // 
            this._lbCommentForcedProgressEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._lbCommentForcedProgressEvent.Location = new System.Drawing.Point(46, 358);
            this._lbCommentForcedProgressEvent.Name = "_lbCommentForcedProgressEvent";
            this._lbCommentForcedProgressEvent.Size = new System.Drawing.Size(304, 38);
            this._lbCommentForcedProgressEvent.TabIndex = 14;
            this._lbCommentForcedProgressEvent.Text = "comment1";
            // 
            // _rbVerbosityQuiet
            // 
            this._rbVerbosityQuiet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._rbVerbosityQuiet.Location = new System.Drawing.Point(30, 199);
            this._rbVerbosityQuiet.Name = "_rbVerbosityQuiet";
            this._rbVerbosityQuiet.Size = new System.Drawing.Size(337, 27);
            this._rbVerbosityQuiet.TabIndex = 8;
            this._rbVerbosityQuiet.Text = "Quiet, minimal screen activity1";
            this._rbVerbosityQuiet.UseVisualStyleBackColor = true;
            this._rbVerbosityQuiet.CheckedChanged += new System.EventHandler(this.OnBootOptionsChanged);
            // 
            // _chbDataReset 
            // 
            this._chbDataReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._chbDataReset.Location = new System.Drawing.Point(30, 399);
            this._chbDataReset.Name = "_chbDataReset";
            this._chbDataReset.Size = new System.Drawing.Size(337, 17);
            this._chbDataReset.TabIndex = 15;
            this._chbDataReset.Text = "Configuration data reset1 ";
            this._chbDataReset.UseVisualStyleBackColor = true;
            this._chbDataReset.CheckedChanged += new System.EventHandler(this.OnBootOptionsChanged);
            // 
            // _chbLockPowerBt
            // 
            this._chbLockPowerBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._chbLockPowerBt.Location = new System.Drawing.Point(30, 63);
            this._chbLockPowerBt.Name = "_chbLockPowerBt";
            this._chbLockPowerBt.Size = new System.Drawing.Size(337, 17);
            this._chbLockPowerBt.TabIndex = 2;
            this._chbLockPowerBt.Text = "Lock Power button1";
            this._chbLockPowerBt.UseVisualStyleBackColor = true;
            this._chbLockPowerBt.CheckedChanged += new System.EventHandler(this.OnBootOptionsChanged);
            // 
            // _rbVerbosityScreenBlank
            // 
            this._rbVerbosityScreenBlank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._rbVerbosityScreenBlank.Location = new System.Drawing.Point(30, 172);
            this._rbVerbosityScreenBlank.Name = "_rbVerbosityScreenBlank";
            this._rbVerbosityScreenBlank.Size = new System.Drawing.Size(337, 27);
            this._rbVerbosityScreenBlank.TabIndex = 7;
            this._rbVerbosityScreenBlank.Text = "Screen blank, no messages appear on the screen1";
            this._rbVerbosityScreenBlank.UseVisualStyleBackColor = true;
            this._rbVerbosityScreenBlank.CheckedChanged += new System.EventHandler(this.OnBootOptionsChanged);
            // 
            // _chbLockResetBt
            // 
            this._chbLockResetBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._chbLockResetBt.Location = new System.Drawing.Point(30, 85);
            this._chbLockResetBt.Name = "_chbLockResetBt";
            this._chbLockResetBt.Size = new System.Drawing.Size(337, 17);
            this._chbLockResetBt.TabIndex = 3;
            this._chbLockResetBt.Text = "Lock Reset button1";
            this._chbLockResetBt.UseVisualStyleBackColor = true;
            this._chbLockResetBt.CheckedChanged += new System.EventHandler(this.OnBootOptionsChanged);
            // 
            // _chbLockKeyboard
            // 
            this._chbLockKeyboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._chbLockKeyboard.Location = new System.Drawing.Point(30, 41);
            this._chbLockKeyboard.Name = "_chbLockKeyboard";
            this._chbLockKeyboard.Size = new System.Drawing.Size(337, 17);
            this._chbLockKeyboard.TabIndex = 1;
            this._chbLockKeyboard.Text = "Lock keyboard1";
            this._chbLockKeyboard.UseVisualStyleBackColor = true;
            this._chbLockKeyboard.CheckedChanged += new System.EventHandler(this.OnBootOptionsChanged);
            // 
            // _rbVerbosityVerbose
            // 
            this._rbVerbosityVerbose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._rbVerbosityVerbose.Location = new System.Drawing.Point(30, 226);
            this._rbVerbosityVerbose.Name = "_rbVerbosityVerbose";
            this._rbVerbosityVerbose.Size = new System.Drawing.Size(337, 27);
            this._rbVerbosityVerbose.TabIndex = 9;
            this._rbVerbosityVerbose.Text = "Verbose, all messages appear on the screen1";
            this._rbVerbosityVerbose.UseVisualStyleBackColor = true;
            this._rbVerbosityVerbose.CheckedChanged += new System.EventHandler(this.OnBootOptionsChanged);
            // 
            // _chbLockSleepBt
            // 
            this._chbLockSleepBt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._chbLockSleepBt.Location = new System.Drawing.Point(30, 107);
            this._chbLockSleepBt.Name = "_chbLockSleepBt";
            this._chbLockSleepBt.Size = new System.Drawing.Size(336, 17);
            this._chbLockSleepBt.TabIndex = 4;
            this._chbLockSleepBt.Text = "Lock Sleep button1";
            this._chbLockSleepBt.UseVisualStyleBackColor = true;
            this._chbLockSleepBt.CheckedChanged += new System.EventHandler(this.OnBootOptionsChanged);
            // 
            // _chbUserPass
            // 
            this._chbUserPass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._chbUserPass.Location = new System.Drawing.Point(30, 274);
            this._chbUserPass.Name = "_chbUserPass";
            this._chbUserPass.Size = new System.Drawing.Size(337, 17);
            this._chbUserPass.TabIndex = 11;
            this._chbUserPass.Text = "User password bypass1  ";
            this._chbUserPass.UseVisualStyleBackColor = true;
            this._chbUserPass.CheckedChanged += new System.EventHandler(this.OnBootOptionsChanged);
            // 
            // _rbVerbosityDefault
            // 
            this._rbVerbosityDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._rbVerbosityDefault.Checked = true;
            this._rbVerbosityDefault.Location = new System.Drawing.Point(30, 156);
            this._rbVerbosityDefault.Name = "_rbVerbosityDefault";
            this._rbVerbosityDefault.Size = new System.Drawing.Size(337, 16);
            this._rbVerbosityDefault.TabIndex = 6;
            this._rbVerbosityDefault.TabStop = true;
            this._rbVerbosityDefault.Text = "System default1";
            this._rbVerbosityDefault.UseVisualStyleBackColor = true;
            this._rbVerbosityDefault.CheckedChanged += new System.EventHandler(this.OnBootOptionsChanged);
            // 
            // _chbForcedEvents
            // 
            this._chbForcedEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._chbForcedEvents.Location = new System.Drawing.Point(30, 338);
            this._chbForcedEvents.Name = "_chbForcedEvents";
            this._chbForcedEvents.Size = new System.Drawing.Size(337, 17);
            this._chbForcedEvents.TabIndex = 13;
            this._chbForcedEvents.Text = "Forced progress events1";
            this._chbForcedEvents.UseVisualStyleBackColor = true;
            this._chbForcedEvents.CheckedChanged += new System.EventHandler(this.OnBootOptionsChanged);
            // 
            // _lbFirmwareVerbosity
            // 
            this._lbFirmwareVerbosity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this._lbFirmwareVerbosity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._lbFirmwareVerbosity.Location = new System.Drawing.Point(10, 136);
            this._lbFirmwareVerbosity.Name = "_lbFirmwareVerbosity";
            this._lbFirmwareVerbosity.Size = new System.Drawing.Size(357, 17);
            this._lbFirmwareVerbosity.TabIndex = 5;
            this._lbFirmwareVerbosity.Text = "Firmware verbosity level:1";
            // 
            // CtrlBootOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gbBootOptions);
            this.Name = "CtrlBootOptions";
            this.Size = new System.Drawing.Size(373, 478);
            this._gbBootOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        
        }

        #endregion

        private System.Windows.Forms.GroupBox _gbBootOptions;
        private System.Windows.Forms.Label _lbAdvancedOptions;
        private System.Windows.Forms.Label _lbLock;
        private System.Windows.Forms.Label _lbCommentUserPass;
        private System.Windows.Forms.Label _lbCommentConfigReset;
        private System.Windows.Forms.Label _lbCommentForcedProgressEvent;
        private System.Windows.Forms.RadioButton _rbVerbosityQuiet;
        private System.Windows.Forms.CheckBox _chbDataReset;
        private System.Windows.Forms.CheckBox _chbLockPowerBt;
        private System.Windows.Forms.RadioButton _rbVerbosityScreenBlank;
        private System.Windows.Forms.CheckBox _chbLockResetBt;
        private System.Windows.Forms.CheckBox _chbLockKeyboard;
        private System.Windows.Forms.RadioButton _rbVerbosityVerbose;
        private System.Windows.Forms.CheckBox _chbLockSleepBt;
        private System.Windows.Forms.CheckBox _chbUserPass;
        private System.Windows.Forms.CheckBox _chbForcedEvents;
        private System.Windows.Forms.Label _lbFirmwareVerbosity;
        private System.Windows.Forms.RadioButton _rbVerbosityDefault;
    }
}
