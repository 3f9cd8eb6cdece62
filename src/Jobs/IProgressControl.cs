using System.Windows.Forms;

namespace RALSATOR.Jobs
{
    /// <summary>
    /// A control that shows that a job is running.
    /// </summary>
    public interface IProgressControl
    {
        Control ExposedControl { get; }
        bool Active { get; set; }
    }
}
