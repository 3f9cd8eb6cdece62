/*
 * Sets up its title and controls once in the constructor, then turns each button click into one of
 * four events, raised on the dialog's thread with this form as sender. Suspend and Resume swap
 * their enabled state on each click. Either cancel disables all four buttons, so no further event
 * can come from the dialog after a cancel. Step texts come in through CommandStateChanged and are
 * handed to the UI thread before the label changes.
 */
using System;
using System.Windows.Forms;
using RALSATOR.AmtSpecific.Command;

namespace RALSATOR.UI
{
    /// <summary>
    /// Modal progress of an alert change: it shows the step that runs now, and its buttons raise
    /// the events that suspend, resume or cancel the change, with or without rollback. The change
    /// manager closes it when the change ends, so it has no close box.
    /// </summary>
    public class ChangeAlertProgressDialog : Form
    {
        private Label _lblState;
        private ProgressBar _progressBar;
        private Button _btnSuspend;
        private Button _btnResume;
        private Button _btnCancelWithRollback;
        private Button _btnCancelWithoutRollback;

        public event EventHandler CancelWithoutRollback;
        public event EventHandler CancelWithRollback;
        public event EventHandler Suspend;
        public event EventHandler Resume;

        public ChangeAlertProgressDialog(uint consoleHandle)
        {
            // Must run before the resource calls below, because they set texts on the controls it
            // creates.
            InitializeComponent();

            WinFormsResourceProxy resources = WinFormsResourceProxy.Instance;
            // The console's brand is the format argument of the localized title; if formatting
            // fails, TryFormat returns the text unformatted, so a bad resource does not break the
            // constructor.
            this.Text = ResourceFormatHelper.TryFormat(resources.GetResourceString(this), AmtConsole.GetBrand(consoleHandle));
            resources.SetString(_lblState);
            resources.SetString(_btnSuspend);
            resources.SetString(_btnResume);
            resources.SetString(_btnCancelWithRollback);
            resources.SetString(_btnCancelWithoutRollback);
            resources.SetRTL(this);
        }

        /// <summary>
        /// Shows the description of the command that started. The commands run on a worker
        /// thread, so the text is set on the dialog's thread; a command without a description
        /// leaves the text as it is.
        /// </summary>
        public void CommandStateChanged(object sender, CommandStateChangedArgs e)
        {
            if (e.Message != null)
            {
                ControlHelper.SafeInvoke(this, new MethodInvoker(() => _lblState.Text = e.Message));
            }
        }

        private void Suspend_Click(object sender, EventArgs e)
        {
            // The buttons change before the event is raised, so a handler that reads them sees the
            // new state; Resume starts disabled, so Suspend is the first of the two that can be
            // pressed.
            _btnSuspend.Enabled = false;
            _btnResume.Enabled = true;
            Raise(Suspend);
        }

        private void Resume_Click(object sender, EventArgs e)
        {
            _btnResume.Enabled = false;
            _btnSuspend.Enabled = true;
            Raise(Resume);
        }

        /// <summary>
        /// After a cancel the change only winds down, so no button is offered any more.
        /// </summary>
        private void CancelWithRollback_Click(object sender, EventArgs e)
        {
            DisableButtons();
            Raise(CancelWithRollback);
        }

        private void CancelWithoutRollback_Click(object sender, EventArgs e)
        {
            DisableButtons();
            Raise(CancelWithoutRollback);
        }

        private void DisableButtons()
        {
            _btnSuspend.Enabled = false;
            _btnResume.Enabled = false;
            _btnCancelWithRollback.Enabled = false;
            _btnCancelWithoutRollback.Enabled = false;
        }

        /// <summary>
        /// The event's delegate is read once, when it is passed in; with no subscriber it is null
        /// and nothing is raised.
        /// </summary>
        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblState = new System.Windows.Forms.Label();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._btnSuspend = new System.Windows.Forms.Button();
            this._btnResume = new System.Windows.Forms.Button();
            this._btnCancelWithRollback = new System.Windows.Forms.Button();
            this._btnCancelWithoutRollback = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblState
            // 
            this._lblState.Location = new System.Drawing.Point(12, 9);
            this._lblState.Name = "_lblState";
            this._lblState.Size = new System.Drawing.Size(456, 20);
            this._lblState.TabIndex = 0;
            this._lblState.Text = "Changing the alert...1";
            // 
            // _progressBar
            // 
            this._progressBar.Location = new System.Drawing.Point(12, 32);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(456, 20);
            this._progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this._progressBar.TabIndex = 1;
            // 
            // _btnSuspend
            // 
            this._btnSuspend.Location = new System.Drawing.Point(12, 62);
            this._btnSuspend.Name = "_btnSuspend";
            this._btnSuspend.Size = new System.Drawing.Size(80, 23);
            this._btnSuspend.TabIndex = 2;
            this._btnSuspend.Text = "Suspend1";
            this._btnSuspend.UseVisualStyleBackColor = true;
            this._btnSuspend.Click += new System.EventHandler(this.Suspend_Click);
            // 
            // _btnResume
            // 
            this._btnResume.Enabled = false;
            this._btnResume.Location = new System.Drawing.Point(98, 62);
            this._btnResume.Name = "_btnResume";
            this._btnResume.Size = new System.Drawing.Size(80, 23);
            this._btnResume.TabIndex = 3;
            this._btnResume.Text = "Resume1";
            this._btnResume.UseVisualStyleBackColor = true;
            this._btnResume.Click += new System.EventHandler(this.Resume_Click);
            // 
            // _btnCancelWithRollback
            // 
            this._btnCancelWithRollback.Location = new System.Drawing.Point(208, 62);
            this._btnCancelWithRollback.Name = "_btnCancelWithRollback";
            this._btnCancelWithRollback.Size = new System.Drawing.Size(125, 23);
            this._btnCancelWithRollback.TabIndex = 4;
            this._btnCancelWithRollback.Text = "Cancel and roll back1";
            this._btnCancelWithRollback.UseVisualStyleBackColor = true;
            this._btnCancelWithRollback.Click += new System.EventHandler(this.CancelWithRollback_Click);
            // 
            // _btnCancelWithoutRollback
            // 
            this._btnCancelWithoutRollback.Location = new System.Drawing.Point(343, 62);
            this._btnCancelWithoutRollback.Name = "_btnCancelWithoutRollback";
            this._btnCancelWithoutRollback.Size = new System.Drawing.Size(125, 23);
            this._btnCancelWithoutRollback.TabIndex = 5;
            this._btnCancelWithoutRollback.Text = "Cancel1";
            this._btnCancelWithoutRollback.UseVisualStyleBackColor = true;
            this._btnCancelWithoutRollback.Click += new System.EventHandler(this.CancelWithoutRollback_Click);
            // 
            // ChangeAlertProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 113);
            this.ControlBox = false;
            this.Controls.Add(this._lblState);
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this._btnSuspend);
            this.Controls.Add(this._btnResume);
            this.Controls.Add(this._btnCancelWithRollback);
            this.Controls.Add(this._btnCancelWithoutRollback);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeAlertProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Alert1";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
