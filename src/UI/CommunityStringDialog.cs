/*
 * Lets the user edit an SNMP community string and sends it to the AMT model as a background job.
 * The constructor fills the text box with the current value and keeps Apply disabled until the
 * text changes. Apply queues a job only when the trimmed text differs from the starting value. The
 * job reads the text back on the form's thread and calls the model, and the callback shows a
 * localized error if there is one, then closes the form. _changingCommunityString links
 * Apply_Click and the FormClosing handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RALSATOR.AmtSpecific;
using RALSATOR.RemoteStack;
using RALSATOR.Jobs;

namespace RALSATOR.UI
{
    /// <summary>
    /// Window to change the SNMP community string in AMT.
    /// </summary>
    public class CommunityStringDialog : Form
    {
        private AmtModel _amtModel;

        private System.Windows.Forms.TextBox _tbCommunityString;

        /// <summary>
        /// Starting value as passed in, untrimmed; Apply_Click compares the trimmed text against
        /// it.
        /// </summary>
        private string _oldValue;

        private Button _btnCancel;
        private Button _btnApply;
        private ProgressMonitor _progressMonitor;
        private ProgressManager _progressManager;
        /// <summary>
        /// Set by Apply_Click, even when no job is queued; while true, the next close attempt is
        /// cancelled and the flag is cleared, so the attempt after that succeeds.
        /// </summary>
        private bool _changingCommunityString;
        /// <summary>
        /// Used only to pick the brand shown in the error caption.
        /// </summary>
        private UInt32 _handle;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="amtModel">The AMT model used to change the community string.</param>
        public CommunityStringDialog(AmtModel amtModel, string communityString, UInt32 handle)
        {
            _amtModel = amtModel;
            _handle = handle;

            InitializeComponent();
            _tbCommunityString.Text = communityString;
            // Subscribed after the initial Text assignment, so filling in the starting value does
            // not enable Apply.
            _tbCommunityString.TextChanged += new EventHandler(CommunityString_TextChanged);
            _btnApply.Enabled = false;
            _oldValue = communityString;
            FormClosing += CommunityStringDialog_FormClosing;

            WinFormsResourceProxy.Instance.SetRTL(this);
        }

        private void CommunityStringDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_changingCommunityString)
            {
                _changingCommunityString = false;
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Called on form load.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _progressMonitor = ProgressMonitor.NewInstance();
            // The monitor and manager are created here rather than in the constructor, so
            // Apply_Click depends on the form having loaded.
            _progressManager = new ProgressManager(this);
            _progressMonitor.AddUIControl(_btnApply);
            LocalizeControls();
        }
        
        private void LocalizeControls()
        {
            WinFormsResourceProxy resourceProxy = WinFormsResourceProxy.Instance;

            resourceProxy.SetString(this);
            resourceProxy.SetString(this._btnApply);
            resourceProxy.SetString(this._btnCancel);
        }

        private void CommunityString_TextChanged(object sender, EventArgs e)
        {
            if (!_btnApply.Enabled)
            {
                _btnApply.Enabled = true;
            }
        }

        private void Apply_Click(object sender, EventArgs e)
        {
            _changingCommunityString = true;

            // Trims before comparing: with an old value of "public", the input " public " trims to
            // "public" and no job is queued.
            if (_oldValue.CompareTo(_tbCommunityString.Text.Trim()) != 0)
            {
                IJob job = JobCreator.CreateJob(() => ChangeCommunityStringAction(), JobCallback);
                _progressManager.ExecuteJob(job, _progressMonitor);
            }
        }

        private void ChangeCommunityStringAction()
        {
            string communitytString = null;

            // The text box is read through Invoke so that the control is accessed on the thread
            // that owns it.
            Invoke(new MethodInvoker(() => communitytString = CommunityString));

            if (communitytString != null)
            {
                _amtModel.ChangeCommunityString(communitytString);
            }
        }

        private void JobCallback(object result, Exception exception)
        {
            if (exception != null)
            {
                string errorMessage;

                ErrorMessagesResourceProxy resourceProxy = ErrorMessagesResourceProxy.Instance;

                // Generic message, used as is when the exception is not an AmtSystemException.
                errorMessage = resourceProxy.GetResourceString("EventFilter_errCommunityStringError");

                AmtSystemException amtexception = exception as AmtSystemException;

                if (amtexception != null)
                {
                    switch (amtexception.CallStatus)
                    {
                        case AmtCallStatus.INVALID_PARAMETER:
                            errorMessage = resourceProxy.GetResourceString("EventFilter_errCommunityStringInvalid");
                            break;
                        case AmtCallStatus.FLASH_WRITE_LIMIT_EXCEEDED:
                            errorMessage = resourceProxy.GetResourceString("EventFilters_errWriteLimitReached");
                            break;
                        default:
                            // Any other call status is formatted into the detailed message so the
                            // user sees which status was returned.
                            errorMessage = ResourceFormatHelper.TryFormat(resourceProxy.GetResourceString("EventFilter_errCommunityStringErrorDetailed"), amtexception.CallStatus);
                            break;
                    }
                }

                Invoke(new MethodInvoker(() => MessageBox.Show(this, errorMessage,
                    ResourceFormatHelper.TryFormat(resourceProxy.GetResourceString("AMTConsole_errCaption"), AmtConsole.GetBrand(_handle)),
                    MessageBoxButtons.OK, MessageBoxIcon.Error)));


            }

            // The guard is removed first so that this Close is not cancelled by a still-set
            // _changingCommunityString. The callback closes the form whether or not an error was
            // shown.
            FormClosing -= this.CommunityStringDialog_FormClosing;
            // SafeInvoke returns without closing if the form is already disposing or disposed.
            ControlHelper.SafeInvoke(this, (MethodInvoker)this.Close);
        }

        /// <summary>
        /// The community string entered in the text box.
        /// </summary>
        public string CommunityString
        {
            get
            {
                return _tbCommunityString.Text.Trim();
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // Removing the guard lets Cancel close the form even while a change is in flight.
            FormClosing -= CommunityStringDialog_FormClosing;
            Close();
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

        private IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _tbCommunityString = new System.Windows.Forms.TextBox();
            _btnCancel = new System.Windows.Forms.Button();
            _btnApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _tbCommunityString
            // 
            _tbCommunityString.Location = new System.Drawing.Point(12, 12);
            _tbCommunityString.Name = "_tbCommunityString";
            _tbCommunityString.Size = new System.Drawing.Size(268, 20);
            _tbCommunityString.TabIndex = 0;
            // 
            // _btnCancel
            // 
            _btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _btnCancel.Location = new System.Drawing.Point(204, 39);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(75, 23);
            _btnCancel.TabIndex = 2;
            _btnCancel.Text = "Cancel1";
            _btnCancel.UseVisualStyleBackColor = true;
            _btnCancel.Click += new System.EventHandler(Cancel_Click);
            // 
            // _btnApply
            // 
            _btnApply.Location = new System.Drawing.Point(123, 39);
            _btnApply.Name = "_btnApply";
            _btnApply.Size = new System.Drawing.Size(75, 23);
            _btnApply.TabIndex = 1;
            _btnApply.Text = "Apply1";
            _btnApply.UseVisualStyleBackColor = true;
            _btnApply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // CommunityStringDialog
            // 
            this.AcceptButton = _btnApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = _btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 67);
            this.Controls.Add(_btnApply);
            this.Controls.Add(_btnCancel);
            this.Controls.Add(_tbCommunityString);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommunityStringDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SNMP Community String1";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
