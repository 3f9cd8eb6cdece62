using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using Intel.Manageability;
using Intel.Manageability.Exceptions;
using Intel.Manageability.Events;
using Intel.Manageability.AMT.Events;
using Intel.Manageability.HardwareAssets;
using AmtTrapListener;
using RALSATOR.AmtSpecific;

namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// Wraps one managed machine's event interface. It caches sensors, the event log, subscriptions
    /// and filters, and collects alerts from the shared trap listener.
    /// </summary>
    public class AmtEventManager
    {
        #region Private Variables
        private IEvents _events;
        private AmtSystem _parent;

        /// <summary>
        /// Each cache stays null until first read, and again after a Clear* call. A null cache
        /// makes the next Get* call go back to the machine.
        /// </summary>
        private AmtEventSensor[] SensorsCache;
        private List<AmtEvent> EventLogCache;
        private AmtAlertSubscriptionBase[] SubscriptionsCache;
        private AmtEventFilter[] EventFiltersCache;

        /// <summary>
        /// The subscription list the cached filters were built from; once the subscription cache
        /// is cleared or read again, the filters are built again too.
        /// </summary>
        private AmtAlertSubscriptionBase[] _eventFiltersSubscriptions;

        /// <summary>
        /// The library changes a subscription only by removing it and adding it again, which gives
        /// it a new handle. Each old handle maps to the new one, so a handle the console still
        /// holds keeps naming the same subscription.
        /// </summary>
        private Dictionary<uint, uint> _renewedHandles = new Dictionary<uint, uint>();

        /// <summary>
        /// The device keeps a filter only inside a subscription, so the filter of an alert that has
        /// no subscription yet waits here for the alert's next subscription.
        /// </summary>
        private Dictionary<byte, Filter> _pendingFilters = new Dictionary<byte, Filter>();

        /// <summary>
        /// Subscriptions cancelled by handle, by destination: an old API subscription added again
        /// for the same destination, as when an alert is renamed, keeps its community string.
        /// </summary>
        private Dictionary<string, PETSubscription> _cancelledSubscriptions = new Dictionary<string, PETSubscription>();

        /// <summary>
        /// The device has no community string of its own. The first read takes the first one that
        /// a subscription holds; SetAlertCommunityString replaces it.
        /// </summary>
        private string _alertCommunityString;

        /// <summary>
        /// Orders filters by ascending alert subscription policy ID. Filters with equal IDs compare
        /// as equal, so their relative order after a sort is not fixed.
        /// </summary>
        class AmtEventFilterComparer : IComparer<AmtEventFilter>
        {
            public int Compare(AmtEventFilter x, AmtEventFilter y)
            {
                if (x.Filter.AlertSubscriptionPolicyID == y.Filter.AlertSubscriptionPolicyID)
                {
                    return 0;
                }
                else if (x.Filter.AlertSubscriptionPolicyID < y.Filter.AlertSubscriptionPolicyID)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }
        #endregion


        #region Internal Methods
        public AmtEventManager(IEvents events, AmtSystem amtSystem)
        {
            _events = events;
            _parent = amtSystem;
            // Subscribes to a static event, so the listener keeps this instance alive until
            // Dispose runs.
            TrapListener.AmtNetworkEvent += new AmtTrapListener.AmtNetworkEventHandler(this.AmtNetworkEventSink);
        }


        public void Dispose()
        {
            // A new delegate still unsubscribes, because delegates with the same target and method
            // compare equal.
            TrapListener.AmtNetworkEvent -= new AmtTrapListener.AmtNetworkEventHandler(this.AmtNetworkEventSink);
        }

        public void ClearCache()
        {
            SensorsCache = null;
            EventLogCache = null;
            SubscriptionsCache = null;
            EventFiltersCache = null;
        }

        public void ClearSubscriptionsCache()
        {
            SubscriptionsCache = null;
        }

        public void ClearFiltersCache()
        {
            EventFiltersCache = null;
        }

        /// <summary>
        /// Subscriptions are refreshed before filters, because GetEventFilters builds its filters
        /// from the cached subscription list.
        /// </summary>
        public void FetchCache()
        {
            GetSensors(true);
            // This overload does not force a reload, so an already cached log is kept.
            GetEventLog();
            GetAlertSubscriptions(true);
            GetEventFilters(true);
        }

        #endregion

        #region Network Event Interface
        public delegate void AmtNetworkEventHandler(AmtEventManager source, AmtSystem system, AmtAlert alert);
        public event AmtNetworkEventHandler OnAlert;

        public ArrayList AlertList = new ArrayList();

        /// <summary>
        /// The listener raises alerts from every source, and each one is tagged with this manager's
        /// AmtSystem.
        /// </summary>
        private void AmtNetworkEventSink(IPEndPoint endpoint, AmtAlert alert)
        {
            //make sure we dont already have this in our list

            //every time a new alert comes in, we provide the AmtSystem that this alert corresponds to, regardless of whether ot not we have an AmtSystem created in the system.
          
          
            foreach (object obj in AlertList)
            {
                // An alert counts as a duplicate only if its sequence number matches. A repeated
                // number is dropped without raising OnAlert.
                if (((AmtAlert)obj).SequenceNumber == alert.SequenceNumber)
                    return; //dont add it since we already have it
            }

            // Inserting at index 0 keeps the newest alert first, so GetAlerts returns alerts
            // newest to oldest.
            AlertList.Insert(0, alert);

            if (OnAlert != null)
            {
                OnAlert(this, _parent, alert);
            }
        }

        #region Public Methods
        public AmtAlert[] GetAlerts()
        {
            // Returns a copy, so changes the caller makes do not reach AlertList.
            return (AmtAlert[])AlertList.ToArray(typeof(AmtAlert));
        }
        #endregion
        #endregion

        #region Public Methods

        public AmtCallStatus ClearLog()
        {
            try
            {
                _events.Log.ClearLog();
            }
            catch (ManageabilityException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                // The frozen state is checked only after a failure, to report why the clear was
                // refused; any other refusal is INVALID_PARAMETER, as in CancelAlertSubscription.
                if (_events.Log.IsLogFrozen())
                {
                    return AmtCallStatus.EVENTLOG_FROZEN;
                }
                return AmtCallStatus.INVALID_PARAMETER;
            }
            return AmtCallStatus.SUCCESS;
        }

        /// <summary>
        /// An empty string, or one with characters outside printable ASCII, is refused. Every
        /// subscription is added again in its order, and those holding the old alert community
        /// string get the new one, so the first one still holds it.
        /// </summary>
        public AmtCallStatus SetAlertCommunityString(string str)
        {
            if (str.Length == 0 || str.Any(c => c < ' ' || c > '~'))
            {
                return AmtCallStatus.INVALID_PARAMETER;
            }

            string oldString = GetAlertCommunityString();
            foreach (PETSubscription subscription in _events.PETEvents.EnumerateSubscriptions())
            {
                Renew(subscription, subscription.FilterID, subscription.Filter,
                    subscription.CommunityString == oldString ? str : subscription.CommunityString);
            }
            _alertCommunityString = str;
            return AmtCallStatus.SUCCESS;
        }

        public string GetAlertCommunityString()
        {
            if (_alertCommunityString == null)
            {
                PETSubscription first = _events.PETEvents.EnumerateSubscriptions().FirstOrDefault(s => !String.IsNullOrEmpty(s.CommunityString));
                _alertCommunityString = first == null ? String.Empty : first.CommunityString;
            }
            return _alertCommunityString;
        }

        public uint[] GetAlertSubscriptionHandles()
        {
            return new uint[0];
        }

        /// <summary>
        /// Get a list of Sensors available on the AMT system
        /// </summary>
        /// <param name="forceUpdate"></param>
        /// <returns></returns>
        public AmtEventSensor[] GetSensors(bool forceUpdate)
        {
            if (SensorsCache != null && !forceUpdate)
            {
                return SensorsCache;
            }

            // Wraps the sensors in the order Assets returns them.
            Sensor[] sensors = _parent.Assets.Sensors;
            AmtEventSensor[] eventSensors = new AmtEventSensor[sensors.Length];

            for (int i = 0; i < sensors.Length; i++)
            {
                eventSensors[i] = new AmtEventSensor(sensors[i]);
            }
            // A forced refresh replaces the cache even when the new array is empty.
            SensorsCache = eventSensors;
            return SensorsCache;
        }

        public AmtCallStatus FreezeEventLog(bool state)
        {
            try
            {
                _events.Log.FreezeLog(state);
            }
            catch (ManageabilityException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                return AmtCallStatus.INVALID_PARAMETER;
            }
            return AmtCallStatus.SUCCESS;

        }

        /// <summary>
        /// Get the current status of the AMT Event Log
        /// </summary>
        /// <param name="numberOfFreeRecords"></param>
        /// <param name="numberOfRecords"></param>
        /// <param name="time"></param>
        /// <param name="isFrozen"></param>
        /// <returns></returns>
        public AmtCallStatus GetEventLogStatus(out uint numberOfFreeRecords, out uint numberOfRecords, out uint time, out bool isFrozen)
        {
            numberOfRecords = (uint)_events.Log.GetCurrentNumberOfRecords();
            // Free records are 390 minus the current count. For example, 100 records leaves 290
            // free.
            numberOfFreeRecords = (390) - numberOfRecords;
            time = 0;
            isFrozen = _events.Log.IsLogFrozen();
            return AmtCallStatus.SUCCESS;
        }

        public List<AmtEvent> GetEventLog()
        {
            return GetEventLog(false);
        }

        /// <summary>
        /// Get the AMT Event Log
        /// </summary>
        /// <returns></returns>
        public List<AmtEvent> GetEventLog(bool forceupdate)
        {
            // Pass true to reread the log from the machine. Otherwise a cached list, even an empty
            // one, is returned.
            if (EventLogCache != null && !forceupdate)
            {
                return EventLogCache;
            }

            List<AmtEvent> events = new List<AmtEvent>();

            try
            {
                // The cache is assigned only after every record converts, so a failure partway
                // through never leaves a partial log cached.
                foreach (Record record in _events.Log.GetAllRecords())
                {
                    events.Add(new AmtEvent(record));
                }
                EventLogCache = null;

                EventLogCache = events;
                events = null;
            }
            catch (ManageabilityException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                // After a failure the cache is null and this method returns null, so callers must
                // handle null.
                EventLogCache = null;
            }

            return EventLogCache;
        }

        /// <summary>
        /// The filter named by the handle leaves its alert, and the alert the changed filter names
        /// gets it; both may be the same alert.
        /// </summary>
        public AmtCallStatus UpdateEventFilter(uint handle, EventFilterType filter)
        {
            AmtCallStatus status = RemoveEventFilter(handle);
            if (status == AmtCallStatus.SUCCESS)
            {
                status = AddEventFilter(filter, out handle);
            }
            return status;
        }

        /// <summary>
        /// An unknown handle, or one the device refuses, gives INVALID_PARAMETER.
        /// </summary>
        public AmtCallStatus CancelAlertSubscription(uint handle)
        {
            PETSubscription subscription = FindSubscription(handle);
            if (subscription == null)
            {
                return AmtCallStatus.INVALID_PARAMETER;
            }
            SubscriptionsCache = null;
            try
            {
                _events.PETEvents.UnSubscribe(subscription);
            }
            catch (PETEventsManageabilityException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                return AmtCallStatus.INVALID_PARAMETER;
            }
            _cancelledSubscriptions[subscription.Destination] = subscription;
            return AmtCallStatus.SUCCESS;
        }

        /// <summary>
        /// The old API has no community string: a subscription of this destination cancelled just
        /// before keeps its own, any other gets the alert community string. The subscription takes the
        /// alert's filter. A subscription the device refuses (the destination is already
        /// subscribed to the alert) gives DUPLICATE.
        /// </summary>
        public AmtCallStatus SubscribeForAlert(IPAddress addr, byte policyId, out uint handle)
        {
            PETSubscription cancelled;
            PETSubscription subscription = new PETSubscription(addr.ToString(), policyId,
                _cancelledSubscriptions.TryGetValue(addr.ToString(), out cancelled) ? cancelled.CommunityString : GetAlertCommunityString());
            subscription.Filter = AlertFilter(policyId);
            handle = 0;
            SubscriptionsCache = null;
            try
            {
                _events.PETEvents.Subscribe(subscription);
            }
            catch (PETEventsManageabilityException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                return AmtCallStatus.DUPLICATE;
            }
            _cancelledSubscriptions.Remove(addr.ToString());
            handle = subscription.Handle;
            return AmtCallStatus.SUCCESS;
        }

        public void SubscribeForAlert(IPAddress addr, byte policyId)
        {
            uint handle;
            AmtCallStatus status = SubscribeForAlert(addr, policyId, out handle);
            if (status != AmtCallStatus.SUCCESS)
            {
                throw new AmtSystemException(status);
            }
        }

        public void CancelAlertSubscription(AmtAlertSubscriptionBase subscription)
        {
            // The cache is cleared before the call, so the next read enumerates again even if
            // unsubscribing fails.
            SubscriptionsCache = null;
            // Only AmtAlertSubscription instances are accepted. Any other subclass throws
            // InvalidCastException here.
            AmtAlertSubscription amtsubscription = (AmtAlertSubscription)subscription;
            try
            {
                _events.PETEvents.UnSubscribe(amtsubscription.Subscription);
            }
            catch (ManageabilityException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }
        }

        public AmtAlertSubscriptionBase[] GetAlertSubscriptions(bool forceUpdate)
        {
            if (!forceUpdate && SubscriptionsCache != null)
            {
                return SubscriptionsCache;
            }

            try
            {
                Collection<PETSubscription> subscriptions = _events.PETEvents.EnumerateSubscriptions();
                List<AmtAlertSubscriptionBase> amtsubscriptions = new List<AmtAlertSubscriptionBase>();
                foreach (PETSubscription subscription in subscriptions)
                {
                    amtsubscriptions.Add(new AmtAlertSubscription(subscription));
                }
                // If enumeration fails, the previous cache is kept and returned. It may still be
                // null.
                SubscriptionsCache = amtsubscriptions.ToArray();
            }
            catch (ManageabilityException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }

            return SubscriptionsCache;
        }

        /// <summary>
        /// Always queries the machine and never reads or updates the cache; forceUpdate is not
        /// used. On failure it returns the matches found so far.
        /// </summary>
        public AmtAlertSubscriptionBase[] GetAlertSubscriptions(byte subscriptionID, bool forceUpdate)
        {
            List<AmtAlertSubscriptionBase> subs = new List<AmtAlertSubscriptionBase>();
            try
            {
                
                foreach (PETSubscription s in _events.PETEvents.EnumerateSubscriptions())
                {
                    if (s.FilterID == subscriptionID)
                        subs.Add(new AmtAlertSubscription(s));
                }
            }
            catch (ManageabilityException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }
            return subs.ToArray();
        }

        public AmtEventFilter[] GetEventFilters(bool forseUpdate)
        {
            if (EventFiltersCache != null && !forseUpdate && _eventFiltersSubscriptions == SubscriptionsCache)
            {
                return EventFiltersCache;
            }

            try
            {
                // This reads cached subscriptions, so filters reflect the subscription cache, not
                // necessarily the machine's current state.
                AmtAlertSubscriptionBase[] subscriptions = GetAlertSubscriptions(false);

                List<AmtEventFilter> filters = new List<AmtEventFilter>();
                // Subscriptions that could not be read give no filters.
                foreach (AmtAlertSubscriptionBase subscription in subscriptions ?? new AmtAlertSubscriptionBase[0])
                {
                    // Each subscription becomes exactly one filter, in the same order.
                    AmtEventFilter filter = new AmtEventFilter(((AmtAlertSubscription)subscription).Subscription);
                    filters.Add(filter);
                }

                EventFiltersCache = filters.ToArray();
                _eventFiltersSubscriptions = subscriptions;
            }
            catch (ManageabilityException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
            }

            return EventFiltersCache;
        }

        /// <summary>
        /// Like GetAlertSubscriptions(byte, bool), this always queries the machine; each
        /// subscription of the alert gives one filter.
        /// </summary>
        public AmtEventFilter[] GetEventFilters(byte subscriptionID, bool forseUpdate)
        {
            List<AmtEventFilter> filters = new List<AmtEventFilter>();
            foreach (AmtAlertSubscriptionBase subscription in GetAlertSubscriptions(subscriptionID, true))
            {
                filters.Add(new AmtEventFilter(((AmtAlertSubscription)subscription).Subscription));
            }
            return filters.ToArray();
        }

        public AmtCallStatus AddEventFilter(EventFilterType filter, out uint handle)
        {
            // FilterAction bit 0x01 sends the alert and bit 0x80 logs the event.
            return AddEventFilter(new Filter(filter.DeviceAddress, filter.EventSensorType, filter.EventOffset,
                filter.EventSourceType, filter.EventSeverity, filter.SensorNumber, filter.Entity,
                filter.EntityInstance, filter.AlertSubscriptionPolicyID, filter.EventType)
                { SendAlert = (filter.FilterAction & 1) != 0, LogOnEvent = (filter.FilterAction & 0x80) != 0 }, out handle);
        }

        /// <summary>
        /// The filter becomes the filter of every subscription of its alert; the handle names the
        /// first of them. An alert without subscriptions keeps it for its next subscription, and
        /// the handle is 0.
        /// </summary>
        public AmtCallStatus AddEventFilter(Filter filter, out uint handle)
        {
            handle = 0;
            _pendingFilters.Remove(filter.PolicyID);
            foreach (PETSubscription subscription in SubscriptionsOf(filter.PolicyID))
            {
                PETSubscription renewed = Renew(subscription, filter.PolicyID, filter, subscription.CommunityString);
                handle = handle == 0 ? renewed.Handle : handle;
            }
            if (handle == 0)
            {
                _pendingFilters[filter.PolicyID] = filter;
            }
            return AmtCallStatus.SUCCESS;
        }

        /// <summary>
        /// The subscriptions of the filter's alert get the filter that matches every event, which
        /// is how the device holds an alert without a filter. A handle that names no subscription
        /// any more has nothing to remove.
        /// </summary>
        public AmtCallStatus RemoveEventFilter(uint handle)
        {
            PETSubscription named = FindSubscription(handle);
            if (named != null)
            {
                Filter matchAll = new Filter(255, 255, 15, 255, 0, 255, 0, 0, named.FilterID, 255);
                foreach (PETSubscription subscription in SubscriptionsOf(named.FilterID))
                {
                    Renew(subscription, named.FilterID, matchAll, subscription.CommunityString);
                }
            }
            return AmtCallStatus.SUCCESS;
        }

        /// <summary>
        /// Drops the filter kept for the next subscription of an alert without subscriptions.
        /// </summary>
        public void RemovePendingFilter(byte policyId)
        {
            _pendingFilters.Remove(policyId);
        }

        public void SubscribeForGeneralAlert(IPAddress address, byte policyId, string communityString, out uint handle)
        {
            // A null community string is sent as an empty string.
            PETSubscription subscription = new PETSubscription(address.ToString(), policyId, communityString ?? "");
            subscription.Filter = AlertFilter(policyId);
            SubscriptionsCache = null;
            // Errors from Subscribe are not caught here and reach the caller. The cache is already
            // cleared by then.
            _events.PETEvents.Subscribe(subscription);
            handle = subscription.Handle;
        }

        /// <summary>
        /// Adds the subscription again with the given alert, filter and community string, and maps
        /// its old handle to the new one.
        /// </summary>
        private PETSubscription Renew(PETSubscription subscription, byte policyId, Filter filter, string communityString)
        {
            PETSubscription renewed = new PETSubscription(subscription.Destination, policyId, communityString);
            renewed.Filter = filter;
            SubscriptionsCache = null;
            _events.PETEvents.UnSubscribe(subscription);
            _events.PETEvents.Subscribe(renewed);
            _renewedHandles[subscription.Handle] = renewed.Handle;
            return renewed;
        }

        /// <summary>
        /// The subscription a handle names, following renewed handles; null when there is none.
        /// </summary>
        private PETSubscription FindSubscription(uint handle)
        {
            while (_renewedHandles.ContainsKey(handle))
            {
                handle = _renewedHandles[handle];
            }
            return _events.PETEvents.EnumerateSubscriptions().FirstOrDefault(s => s.Handle == handle);
        }

        private List<PETSubscription> SubscriptionsOf(byte policyId)
        {
            return _events.PETEvents.EnumerateSubscriptions().Where(s => s.FilterID == policyId).ToList();
        }

        /// <summary>
        /// The filter a new subscription of the alert takes: that of the alert's subscriptions, or
        /// the one kept for it, or null, which lets the device choose.
        /// </summary>
        private Filter AlertFilter(byte policyId)
        {
            Filter filter;
            PETSubscription first = SubscriptionsOf(policyId).FirstOrDefault();
            if (first != null)
            {
                return first.Filter;
            }
            if (_pendingFilters.TryGetValue(policyId, out filter))
            {
                _pendingFilters.Remove(policyId);
            }
            return filter;
        }

        #endregion
    }
}
