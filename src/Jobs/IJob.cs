using System.Windows.Forms;

namespace RALSATOR.Jobs
{
    /// <summary>
    /// A background job: the work and the callback run when it finishes.
    /// </summary>
    public interface IJob
    {
        MethodInvoker WorkerDelegate { get; }
        JobFinishCallback JobFinishCallback { get; }
    }
}
