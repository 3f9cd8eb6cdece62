// Stand-in for the exception types of the outside manageability library (Intel.Manageability.Exceptions).
using System;

namespace Intel.Manageability.Exceptions
{
    /// <summary>
    /// Thrown when the device refuses a call (for example the logged-in user lacks the realm of the
    /// service, or the event log is frozen), or when the device cannot be reached; in the latter case
    /// the InnerException is the WebException.
    /// </summary>
    public class ManageabilityException : Exception
    {
        /// <summary>Creates the exception with the device's reason.</summary>
        public ManageabilityException(string message)
            : base(message)
        {
        }

        /// <summary>Creates the exception with a reason and the failure that caused it.</summary>
        public ManageabilityException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>Thrown when the device refuses a PET subscription call; Message tells the user why.</summary>
    public class PETEventsManageabilityException : ManageabilityException
    {
        /// <summary>Creates the exception with the device's reason.</summary>
        public PETEventsManageabilityException(string message)
            : base(message)
        {
        }
    }
}
