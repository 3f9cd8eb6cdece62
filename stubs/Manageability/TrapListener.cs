// Stand-in for the PET trap listener of the outside library (namespace AmtTrapListener). Nothing in
// the console starts a listener, so only the event and the alert's sequence number are here.
using System.Net;

namespace AmtTrapListener
{
    /// <summary>Handles an alert that a device sent.</summary>
    public delegate void AmtNetworkEventHandler(IPEndPoint endpoint, AmtAlert alert);

    /// <summary>An alert (PET trap) received from a device.</summary>
    public class AmtAlert
    {
        /// <summary>Sequence number of the trap; a repeated trap carries the same number.</summary>
        public uint SequenceNumber { get; private set; }
    }

    /// <summary>The process-wide receiver of alerts.</summary>
    public static class TrapListener
    {
#pragma warning disable CS0067
        /// <summary>Raised for each alert received.</summary>
        public static event AmtNetworkEventHandler AmtNetworkEvent;
#pragma warning restore CS0067
    }
}
