using System;

namespace RALSATOR.Jobs
{
    /// <summary>
    /// Called when a job finished; error is the exception the worker threw, or null.
    /// </summary>
    public delegate void JobFinishCallback(object result, Exception error);
}
