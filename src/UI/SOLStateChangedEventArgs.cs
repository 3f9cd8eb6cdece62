#region Using Directives

using System.Windows.Forms;

#endregion

namespace RALSATOR.UI
{
    /// <summary>
    /// Provides event args when the status of the serial-over-lan has changed
    /// </summary>
    public class SOLStateChangedEventArgs : System.EventArgs
    {
        #region Fields (1) 

        /// <summary>
        /// Set once in the constructor and exposed read-only, so every handler of the event sees
        /// the same state.
        /// </summary>
        private bool _solEnabled = false;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the SOLStateChangedEventArgs class
        /// </summary>
        /// <param name="solEnabled">Whether the Serial-Over-Lan session is enabled</param>
        public SOLStateChangedEventArgs(bool solEnabled) { _solEnabled = solEnabled; }

        #endregion Constructors 

        #region Properties (1) 

        /// <summary>
        /// Gets whether the Serial-Over-Lan session is enabled
        /// </summary>
        public bool SOLEnabled { get { return _solEnabled; } }

        #endregion Properties 
    }
}
