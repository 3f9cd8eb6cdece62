/*
 * Bundles a worker delegate and a finish callback into an IJob that ProgressManager.ExecuteJob
 * runs; either one may be null, and ExecuteJob checks both before using them.
 */
using System.Windows.Forms;

namespace RALSATOR.Jobs
{
    public class JobCreator
    {
        public static IJob CreateJob(MethodInvoker workerDelegate, JobFinishCallback callback)
        {
            return new JobImpl(workerDelegate, callback);
        }

        /// <summary>
        /// Private, so jobs can only come from CreateJob; it only stores the two delegates.
        /// </summary>
        private class JobImpl : IJob
        {
            private MethodInvoker _workerDelegate;
            private JobFinishCallback _jobFinishCallback;

            public JobImpl(MethodInvoker workerDelegate, JobFinishCallback jobFinishCallback)
            {
                _workerDelegate = workerDelegate;
                _jobFinishCallback = jobFinishCallback;
            }

            public MethodInvoker WorkerDelegate { get { return _workerDelegate; } }
            public JobFinishCallback JobFinishCallback { get { return _jobFinishCallback; } }
        }
    }
}
