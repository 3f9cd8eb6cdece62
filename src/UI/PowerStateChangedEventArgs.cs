using System;
using RALSATOR.RemoteStack;

namespace RALSATOR.UI
{
    /// <summary>
    /// Carries the power state that the state poller read from the managed system.
    /// </summary>
    public class PowerStateChangedEventArgs : EventArgs
    {
        private readonly AmtPowerStates _powerState;
        private readonly bool _batteryPower;

        /// <summary>
        /// Initializes a new instance of the PowerStateChangedEventArgs class
        /// </summary>
        public PowerStateChangedEventArgs(AmtPowerStates powerState, bool batteryPower)
        {
            _powerState = powerState;
            _batteryPower = batteryPower;
        }

        /// <summary>
        /// Gets the power state; ERROR_GETTING_STATE when it could not be read
        /// </summary>
        public AmtPowerStates PowerState
        {
            get { return _powerState; }
        }

        /// <summary>
        /// Gets whether the system runs on battery power
        /// </summary>
        public bool BatteryPower
        {
            get { return _batteryPower; }
        }
    }
}
