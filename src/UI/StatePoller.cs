using System;
using System.Threading;
using Intel.Manageability.ACL;
using RALSATOR.RemoteStack;

namespace RALSATOR.UI
{
    /// <summary>
    /// Polls the power state and the IDE-R session of the managed system on a background timer and
    /// reports both after every poll. The handlers run on the timer's thread.
    /// </summary>
    public class StatePoller
    {
        private const int PollInterval = 2000;

        private readonly AmtSystem _amtSystem;
        private readonly Timer _timer;
        private readonly object _locker = new object();
        private bool _stopped;
        private AmtPowerStates _powerState = AmtPowerStates.ERROR_GETTING_STATE;

        /// <summary>
        /// Raised after each poll with the power state read.
        /// </summary>
        public event EventHandler<PowerStateChangedEventArgs> PowerStateChanged;

        /// <summary>
        /// Raised after each poll with the IDE-R state and statistics; the stats are null without
        /// the IDE-R realm.
        /// </summary>
        public event EventHandler<IDEStatsChangedEventArgs> IDEStatsChanged;

        /// <summary>
        /// Starts polling the given system at once and then every two seconds until Stop.
        /// </summary>
        public StatePoller(AmtSystem amtSystem)
        {
            _amtSystem = amtSystem;
            // Created idle and started afterwards, so the first poll always finds the timer set.
            _timer = new Timer(new TimerCallback(Poll), null, Timeout.Infinite, Timeout.Infinite);
            _timer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// Gets the power state of the last poll; ERROR_GETTING_STATE before the first one.
        /// </summary>
        public AmtPowerStates PowerState
        {
            get { return _powerState; }
        }

        /// <summary>
        /// Stops polling. A poll already running finishes but is not repeated.
        /// </summary>
        public void Stop()
        {
            lock (_locker)
            {
                _stopped = true;
                _timer.Dispose();
            }
        }

        private void Poll(object state)
        {
            try
            {
                AmtPowerStates powerState;
                bool batteryPower;
                bool osLockup;
                _amtSystem.GetSystemPowerStateEx(out powerState, out batteryPower, out osLockup);
                _powerState = powerState;
                EventHandler<PowerStateChangedEventArgs> powerHandler = PowerStateChanged;
                if (powerHandler != null)
                {
                    powerHandler(this, new PowerStateChangedEventArgs(powerState, batteryPower));
                }

                // The IDE-R session can only be read with the IDE-R realm.
                AmtSystem.AmtIDERStateStats stats = _amtSystem.IsRealmPresented(Realm.IDERRealm) ? _amtSystem.GetIDERStateStats() : null;
                EventHandler<IDEStatsChangedEventArgs> ideHandler = IDEStatsChanged;
                if (ideHandler != null)
                {
                    ideHandler(this, new IDEStatsChangedEventArgs(stats));
                }
            }
            catch (Exception e)
            {
                // A failed poll (lost connection, closing window) is tried again at the next interval.
                CalteRixLogWriter.Instance.WriteLog(e);
            }
            finally
            {
                lock (_locker)
                {
                    if (!_stopped)
                    {
                        _timer.Change(PollInterval, Timeout.Infinite);
                    }
                }
            }
        }
    }
}
