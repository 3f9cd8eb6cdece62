namespace RALSATOR.Jobs
{
    /// <summary>
    /// Told before and after a job runs.
    /// </summary>
    public interface IProgressMonitor
    {
        void BeforeJob();
        void AfterJob();
    }
}
