/*
 * Creates spinner-style progress controls for job monitoring: the provider configures a
 * LoadingCircle and wraps it in ProgressControlImpl, whose Active flag ProgressMonitor switches on
 * before a job and off after it.
 */
using System;
using System.Drawing;
using MRG.Controls.UI;

namespace RALSATOR.Jobs
{
    class ProgressControlProvider
    {
        private static ProgressControlProvider _instance;
        
        private ProgressControlProvider()
        {
        }

        public static ProgressControlProvider Instance
        {
            get
            {
                // Created lazily on first read, without locking.
                if(_instance == null)
                {
                    _instance = new ProgressControlProvider();
                }
                return _instance;
            }
        }

        public IProgressControl CreateProgressControl()
        {
            LoadingCircle loadingCircle = new LoadingCircle();
            loadingCircle.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.Firefox;
            // Starts inactive, so it only spins once ProgressMonitor sets Active.
            loadingCircle.Active = false;
            loadingCircle.BackColor = System.Drawing.Color.Transparent;
            loadingCircle.Color = System.Drawing.Color.Gray;
            loadingCircle.ForeColor = System.Drawing.SystemColors.HotTrack;
            loadingCircle.InnerCircleRadius = 6;
            loadingCircle.Location = new System.Drawing.Point(151, 222);
            loadingCircle.Name = "";
            loadingCircle.NumberSpoke = 9;
            loadingCircle.OuterCircleRadius = 7;
            loadingCircle.RotationSpeed = 100;
            loadingCircle.Size = new System.Drawing.Size(193, 59);
            loadingCircle.SpokeThickness = 5;
            loadingCircle.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.Firefox;
            loadingCircle.Text = "";
            // Fill docking makes the control take its parent's client area, so the Location and
            // Size above matter only until it is added to a parent.
            loadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            loadingCircle.TabStop = false;

            return new ProgressControlImpl(loadingCircle);
        }
    }

    /// <summary>
    /// Our exposed progress control, which could be aritrary render. Progress manager, has no knowledge about it.
    /// </summary>
    class ProgressControlImpl : IProgressControl
    {
        /// <summary>
        /// ExposedControl hands out this same control, so hosts add it to their forms and Active
        /// switches its animation on and off.
        /// </summary>
        private MRG.Controls.UI.LoadingCircle _exposedControl;

        public ProgressControlImpl(MRG.Controls.UI.LoadingCircle control)
        {
            _exposedControl = control;
        }
        public System.Windows.Forms.Control ExposedControl
        {
            get { return _exposedControl; }
        }

        public bool Active
        {
            get
            {
                return _exposedControl.Active;
            }
            set
            {
                _exposedControl.Active = value;
            }
        }
    }
}
