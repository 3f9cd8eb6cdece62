/*
 * Freezes a set of registered controls during a job and restores them afterwards. BeforeJob
 * records which controls and strip items were enabled, disables them and starts the visible
 * spinners; AfterJob re-enables only those that were enabled before and stops every spinner.
 * BeforeJob sets properties directly, so it belongs on the UI thread. AfterJob marshals each
 * change through ControlHelper.SafeInvoke because ProgressManager may call it from a worker
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RALSATOR.UI;

namespace RALSATOR.Jobs
{
    /// <summary>
    /// This class is responsibli for displaying, and informing progress controls, about the current state of jobs.
    /// </summary>
    public class ProgressMonitor : IProgressMonitor
    {
        private readonly List<IProgressControl> _progressControls;
        private readonly List<Control> _uiControls;
        private readonly List<ToolStripItem> _uiStirpItems;
        private readonly Dictionary<Control, bool> _uiControlStates;
        private readonly Dictionary<ToolStripItem, bool> _uiStripStates;

        /// <summary>
        /// Raised at the end of AfterJob, on whatever thread called it.
        /// </summary>
        public EventHandler AfterJobHandler;

        private ProgressMonitor()
        {
            _progressControls = new List<IProgressControl>();
            _uiControls = new List<Control>();
            _uiControlStates = new Dictionary<Control, bool>();
            _uiStirpItems = new List<ToolStripItem>();
            _uiStripStates = new Dictionary<ToolStripItem, bool>();
        }

        /// <summary>
        /// Instances come only from this factory, since the constructor is private.
        /// </summary>
        public static ProgressMonitor NewInstance()
        {
            return new ProgressMonitor();
        }

        public void AddProgressControl(IProgressControl progressControl)
        {
            if (progressControl == null)
            {
                throw new NullReferenceException("Progress control is null");
            }
            _progressControls.Add(progressControl);
        }

        public void AddUIControl(Control control)
        {
            if (control == null)
            {
                throw new NullReferenceException("Control is null");
            }
            _uiControls.Add(control);
        }

        public void AddItemControl(ToolStripItem item)
        {
            if (item == null)
            {
                throw new NullReferenceException("Control is null");
            }
            _uiStirpItems.Add(item);
        }

        public void BeforeJob()
        {
            foreach (IProgressControl control in _progressControls)
            {
                if (control != null && control.ExposedControl.Visible)
                {
                    control.Active = true;
                }
            }

            // The snapshots are rebuilt for every job, so state changes made between jobs are
            // respected.
            _uiControlStates.Clear();
            _uiStripStates.Clear();

            foreach (ToolStripItem item in _uiStirpItems)
            {
                if (item != null)
                {
                    // An item registered twice is recorded once, with the state it had before this
                    // loop disabled it; without the check, Add would throw on the duplicate key.
                    if (!_uiStripStates.ContainsKey(item))
                    {
                        _uiStripStates.Add(item, item.Enabled);
                    }

                    item.Enabled = false;
                }
            }

            foreach (Control control in _uiControls)
            {
                if (control != null)
                {
                    if(!_uiControlStates.ContainsKey(control))
                    {
                        _uiControlStates.Add(control, control.Enabled);
                    }

                    control.Enabled = false;
                }
            }
        }

        public void AfterJob()
        {
            foreach (var item in this._uiStirpItems)
            {
                // Items without an owning ToolStrip are skipped because the invoke needs a
                // control; an item that was disabled before the job stays disabled.
                if ((this._uiStripStates.ContainsKey(item)) && (this._uiStripStates[item]) && item.Owner != null)
                {
                    ControlHelper.SafeInvoke(item.Owner, new MethodInvoker(() =>
                    {
                        item.Enabled = true;
                    }));
                }
            }

            foreach (Control control in _uiControls)
            {
                if (_uiControlStates.ContainsKey(control)
                    && _uiControlStates[control])
                {
                    ControlHelper.SafeInvoke(control, new MethodInvoker(() =>
                    {
                        control.Enabled = true;
                    }));
                }
            }

            // Every spinner is stopped, including hidden ones that BeforeJob never started.
            foreach (IProgressControl control in _progressControls)
            {
                ControlHelper.SafeInvoke(control.ExposedControl, new MethodInvoker(() =>
                {
                    control.Active = false;
                }));
            }

            if (AfterJobHandler != null)
            {
                AfterJobHandler(this, new EventArgs());
            }
        }
    }
}
