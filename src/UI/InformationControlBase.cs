using RALSATOR.AmtSpecific;
using RALSATOR.Jobs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALSATOR.UI
{
    public class InformationControlBase : System.Windows.Forms.UserControl
    {
        protected IProgressControl _progressControl;
        protected ProgressManager bt;
        protected ProgressMonitor _progressMonitor;
        protected AmtModel _amtModel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The progress monitor is given both the progress control and this control, so background
        /// task events reach both of them.
        /// </summary>
        public InformationControlBase(AmtModel amtModel)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            _amtModel = amtModel;

            // create progress control
            _progressControl = ProgressControlProvider.Instance.CreateProgressControl();

            // create background task helper
            bt = new ProgressManager(this);

            // create progress monitor
            _progressMonitor = ProgressMonitor.NewInstance();

            // - attach progress control
            // - attach ui control,
            // - background task event will be handled by progress monitor
            _progressMonitor.AddProgressControl(_progressControl);
            _progressMonitor.AddUIControl(this);
        }

        /// <summary>
        /// Parameterless constructor used by the designer. _amtModel, _progressControl, bt and
        /// _progressMonitor stay null, so ProgressControl returns null.
        /// </summary>
        public InformationControlBase()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Null when the control was built with the parameterless constructor.
        /// </summary>
        public IProgressControl ProgressControl
        {
            get { return _progressControl; }
        }

        #region Events

        public delegate void InformationControlBaseHandler(object sender, InformationControlBaseEventArgs args);
        public event InformationControlBaseHandler BackgroundWorkStarted;
        public event InformationControlBaseHandler BackgroundWorkFinished;

        public class InformationControlBaseEventArgs
        {
        }

        protected void OnBackgroundWorkStarted(InformationControlBaseEventArgs args)
        {
            // With no subscribers the event delegate is null, so it is checked before raising.
            if (BackgroundWorkStarted != null)
            {
                BackgroundWorkStarted(this, args);
            }
        }

        protected void OnBackgroundWorkFinished(InformationControlBaseEventArgs args)
        {
            if (BackgroundWorkFinished != null)
            {
                BackgroundWorkFinished(this, args);
            }
        }

        /// <summary>
        /// Invoke this method if no event in ProgressMonitor is going to be triggered.
        /// Do some cleanup: Hide progress-bar. Show information-panel.
        /// </summary>
        protected virtual void BackgroundWorkFinishedCallback(object result, Exception exception)
        {
            // An exception is only logged. The finished event is raised either way.
            if (exception != null)
            {
                CalteRixLogWriter.Instance.WriteLog(exception);
            }

            // Handlers receive null args here and must not rely on them being set.
            OnBackgroundWorkFinished(null);
        }

        #endregion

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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
