/*
 * Runs jobs for a form: the worker delegate runs asynchronously through BeginInvoke, with the
 * progress monitor's BeforeJob and AfterJob around it and the job's finish callback afterwards. It
 * also decides when the form may close: RequestDispose blocks new jobs and reports whether the
 * form may close now, and if a job is running the manager closes the form itself once that job
 * ends. _hadJobs marks a running job and _preventJobs a close request; both are set under the
 * lock.
 */
using System;
using System.Windows.Forms;

namespace RALSATOR.Jobs
{
    public class ProgressManager
    {
        private IJob _currentJob;
        private IProgressMonitor _currentProgressMonitor;
        private readonly Form _form;
        private bool _preventJobs = false;
        private bool _hadJobs = false;
        private readonly object locker = new object();

        public ProgressManager(Form form)
        {
            _form = form;
        }

        /// <summary>
        /// Use this constructor for standalone non-form, ie. User control
        /// Form will not be closed!!!
        /// </summary>
        /// <param name="form"></param>
        public ProgressManager(Control form)
        {
            // With this constructor no form is stored, so CloseForm does nothing.
            _form = null;
        }

        /// <summary>
        /// Returns true when no job is running, so the caller can close at once; false means the
        /// form is closed later by the job's completion path. Either way, later ExecuteJob calls
        /// are ignored.
        /// </summary>
        public bool RequestDispose()
        {
            lock (locker)
            {
                _preventJobs = true;
                if (_hadJobs)
                {
                    return false;
                }

                return true;
            }
        }

        public bool DisposeRequested { get { return _preventJobs; } }

        public void ExecuteJob(IJob job, IProgressMonitor progressMonitor)
        {
            IAsyncResult iAsyncResult = null;

            lock (locker)
            {
                if (DisposeRequested)
                {
                    return;
                }
                _hadJobs = true;
            }

            try
            {
                // These fields hold the latest job; a second ExecuteJob before the first completes
                // replaces them, and Callback then uses the new job's callback and monitor.
                _currentJob = job;
                _currentProgressMonitor = progressMonitor;
                if(_currentProgressMonitor != null)
                {
                    _currentProgressMonitor.BeforeJob();
                }

                if(_currentJob.WorkerDelegate != null)
                {
                    // The worker runs on a thread-pool thread and Callback runs there when it
                    // finishes; the delegate itself is passed as state so that Callback can call
                    // EndInvoke on it.
                    iAsyncResult = _currentJob.WorkerDelegate.BeginInvoke(Callback, _currentJob.WorkerDelegate);
                }
                else
                {
                    // With no worker, the finish callback runs synchronously on the calling thread
                    // with no result and no error.
                    try
                    {
                        if (_currentJob.JobFinishCallback != null)
                        {
                            _currentJob.JobFinishCallback(null, null);
                        }
                    }
                    finally
                    {
                        if (_currentProgressMonitor != null)
                        {
                            _currentProgressMonitor.AfterJob();
                        }
                    }
                }
            }
            finally
            {
                // Check if Job is completed synchronously
                bool shouldClose = false;

                lock (locker)
                {
                    // A null IAsyncResult means the synchronous path ran or BeginInvoke was never
                    // reached, so the job is over here; otherwise Callback clears the flag and
                    // handles closing.
                    if (iAsyncResult == null || iAsyncResult.CompletedSynchronously)
                    {
                        _hadJobs = false;
                        shouldClose = DisposeRequested;
                    }
                }

                if (shouldClose)
                {
                    CloseForm();
                }
            }
        }

        private void CloseForm()
        {
            if (_form != null && !_form.IsDisposed && !_form.Disposing)
            {
                // Close must run on the form's UI thread, and callers may be on a worker thread,
                // so the call is marshaled with Invoke, which blocks until the form has processed
                // it.
                _form.Invoke(new MethodInvoker(() =>
                {
                    _hadJobs = false;
                    _form.Close();
                }));
            }
        }

        private void Callback(IAsyncResult ar)
        {
            object result = null;
            Exception error = null;

            try
            {
                MethodInvoker m = (MethodInvoker)ar.AsyncState;
                // EndInvoke rethrows any exception from the worker; it is captured and passed to
                // the finish callback, while the result argument stays null.
                m.EndInvoke(ar);
            } 
            catch (Exception ex)
            {
                error = ex;
            }

            try
            {
                if (_currentJob != null && _currentJob.JobFinishCallback != null)
                {
                    _currentJob.JobFinishCallback(result, error);
                }
            }
            finally
            {
                if (_currentProgressMonitor != null)
                {
                    _currentProgressMonitor.AfterJob();
                }

                bool shouldClose = false;

                lock (locker)
                {
                    // When a close was requested during the job, _hadJobs is left set, and
                    // CloseForm clears it on the UI thread just before closing.
                    if (DisposeRequested)
                    {
                        shouldClose = true;
                    } 
                    else
                    {
                        _hadJobs = false;
                    }
                }
                
                if (shouldClose)
                {
                     CloseForm();
                }
            }
        }
    }
}
