/*
 * Keeps a local picture of the ME side's alerting setup for the view. Event filters and alert
 * subscriptions read through AmtSystem.Events are grouped into Alert objects keyed by their byte
 * subscription ID. Calls that change the ME side (saving or removing filters, subscribing, moving
 * or removing an alert, changing the community string) go to the event manager, then reread what
 * they changed and raise the matching event. Alerts added only locally are kept in a separate list
 * and merged back on each shallow refresh; the deep refresh run by LoadModel and RefreshAlerts
 * discards them. Sensors and CommunityString stay empty until LoadModel runs, and the filter from
 * the latest CreateFilter is remembered so that SaveFilter adds it instead of updating it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Intel.Manageability.Events;
using Intel.Manageability.Exceptions;
using Intel.Manageability.Hardware_permissions;
using RALSATOR.RemoteStack;



namespace RALSATOR.AmtSpecific
{
    /// <summary>
    /// This class implements the Model part of the MVC design pattern.
    /// It is used to communicate with ME side. 
    /// </summary>
    public class AmtModel
    {
        #region Fields
        /// <summary>
        /// Every read and change goes through _amtSystem.Events; the model has no other link to the
        /// ME side.
        /// </summary>
        private AmtSystem _amtSystem;

        /// <summary>
        /// These hold the arrays last read from the event manager. RebuildAlerts groups them into
        /// _alerts, so they must be assigned before it runs.
        /// </summary>
        private AmtEventFilter [] _filters;
        private AmtAlertSubscriptionBase [] _subscriptions;        

        /// <summary>
        /// Alerts keyed by subscription ID. A SortedList keeps Values ordered by ID, so IDs added
        /// as 5, 2, 9 come back as 2, 5, 9. The list is cleared and rebuilt on every forced read.
        /// </summary>
        private SortedList<byte, Alert> _alerts = new SortedList<byte, Alert>();

        /// <summary>
        /// Alerts that have no filter or subscription on the ME side yet, which a rebuild from ME
        /// data would drop. InternalRefreshAlerts(false) adds them back; a deep refresh clears the
        /// list.
        /// </summary>
        private List<Alert> _emptyAlerts = new List<Alert>();  // allows to work with empty alerts

        /// <summary>
        /// Filled only by LoadModel, so it is null before LoadModel runs.
        /// </summary>
        private AmtEventSensor [] _sensors;

        /// <summary>
        /// Cached by LoadModel and by a successful ChangeCommunityString.
        /// </summary>
        private string _communityString;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="amtSystem"></param>
        public AmtModel(AmtSystem amtSystem)
        {
            // Nothing is read here; the model stays empty until LoadModel or a property getter
            // calls the event manager.
            _amtSystem = amtSystem;
        }

        #region Event's methods handling
        /// <summary>
        /// Each On… helper here raises its event only when a handler is attached, wrapping its
        /// values in the matching args type with this model as sender.
        /// </summary>
        private void OnFilterChangesCanceled(AmtEventFilter filter, 
            bool isNewFilter)  
        {
            if (FilterChangesCanceled != null)
            {
                FilterChangesCanceled.Invoke(
                    this, new FilterChangesCanceledEventArgs(filter, isNewFilter));
            }
        }

        private void OnEventLogStatusChanged(
            uint numberOfFreeRecords, uint numberOfRecords)
        {
            if (EventLogStatusChanged != null)
            {
                EventLogStatusChanged.Invoke(this, 
                    new EventLogStatusChangedEventArgs(numberOfFreeRecords, numberOfRecords));
            }
        }

        private void OnFilterChangesSaved(AmtEventFilter filter)
        {
            if (FilterChangesSaved != null)
            {
                FilterChangesSaved.Invoke(
                    this, new FilterChangesSavedEventArgs(filter));
            }
        }

        private void OnFilterRemoved(AmtEventFilter filter)
        {
            if (FilterRemoved != null)
            {
                FilterRemoved.Invoke(this, new FilterRemovedEventArgs(filter));
            }
        }
       
        private void OnSensorsRefreshed(AmtEventSensor [] sensors)
        {
            if (SensorsRefreshed != null)
            {
                SensorsRefreshed.Invoke(this, 
                    new SensorsRefreshedEventArgs(sensors));
            }
        }

        private void OnCommunityStringRefreshed(string communityString)
        {
            if (CommunityStringRefreshed != null)
            {
                CommunityStringRefreshed.Invoke(this,
                    new CommunityStringRefreshedEventArgs(communityString));
            }
        }

        private void OnSubscriptionsRefreshed(Alert alert,
            AmtAlertSubscriptionBase[] subscriptions)
        {
            if (SubscriptionsRefreshed != null)
            {
                SubscriptionsRefreshed.Invoke(this,
                    new SubscriptionsRefreshedEventArgs(alert, subscriptions));
            }
        }

        private void OnAlertsRefreshed(IList<Alert> alerts,
            AmtEventFilter [] filters, AmtAlertSubscriptionBase [] subscriptions)
        {
            // AddedFilter is null on this path; only AddEventFilter passes a filter through.
            OnAlertsRefreshed(alerts, filters, subscriptions, null);
        }

        private void OnAlertsRefreshed(IList<Alert> alerts,
            AmtEventFilter[] filters, AmtAlertSubscriptionBase[] subscriptions,
            AmtEventFilter filter)
        {
            if (AlertsRefreshed != null)
            {
                AlertsRefreshed.Invoke(this,
                    new AlertsRefreshedEventArgs(alerts, filters, subscriptions, filter));
            }
        }

        private void OnFilterCreated(Alert alert, AmtEventFilter filter)
        {
            if (FilterCreated != null)
            {
                FilterCreated.Invoke(this, new CreateFilterEventArgs(alert, filter));
            }
        }
        #endregion

        #region Model data accessors
        /// <summary>
        /// Raised by CreateFilter with the alert and the default filter, which exists only locally.
        /// </summary>
        public EventHandler<CreateFilterEventArgs> FilterCreated;

        /// <summary>
        /// Reads with forceUpdate false, so _alerts is not rebuilt; only the cached filter array is
        /// replaced.
        /// </summary>
        public AmtEventFilter [] Filters
        {
            get
            {
                return GetFilters(false);
            }
        }

        public AmtAlertSubscriptionBase[] Subscriptions
        {
            get
            {
                return GetSubscriptions(false);
            }
        }

        /// <summary>
        /// AlertsRefreshed comes from the refreshes, AddAlert and every filter or alert change.
        /// SubscriptionsRefreshed follows subscribing or removing subscriptions. SensorsRefreshed
        /// and CommunityStringRefreshed come from LoadModel, and the latter also from
        /// ChangeCommunityString. FilterRemoved, FilterChangesSaved and FilterChangesCanceled come
        /// from RemoveFilter, SaveFilter and CancelFilterChanges. EventLogStatusChanged comes from
        /// GetEvents.
        /// </summary>
        public EventHandler<SubscriptionsRefreshedEventArgs> SubscriptionsRefreshed;
        public EventHandler<AlertsRefreshedEventArgs> AlertsRefreshed;
        public EventHandler<SensorsRefreshedEventArgs> SensorsRefreshed;
        public EventHandler<CommunityStringRefreshedEventArgs> CommunityStringRefreshed;
        public EventHandler<FilterRemovedEventArgs> FilterRemoved;
        public EventHandler<EventLogStatusChangedEventArgs> EventLogStatusChanged;
        public EventHandler<FilterChangesSavedEventArgs> FilterChangesSaved;
        public EventHandler<FilterChangesCanceledEventArgs> FilterChangesCanceled;
        /// <summary>
        /// Returns _alerts as it stands, without a rebuild, so locally added empty alerts stay
        /// visible. The cached filter and subscription arrays are still reread.
        /// </summary>
        public IList<Alert> Alerts
        {
            get
            {           
                return GetAlerts(false);
            }
        }

        /// <summary>
        /// When forced, the rebuild pairs these filters with whatever _subscriptions held from an
        /// earlier read.
        /// </summary>
        private AmtEventFilter[] GetFilters(bool forceUpdate)
        {
            _filters = _amtSystem.Events.GetEventFilters(forceUpdate);
            RebuildAlerts(forceUpdate);

            return _filters;
        }

        /// <summary>
        /// Filters are read again after the subscriptions, which hold them on the ME side.
        /// </summary>
        private AmtAlertSubscriptionBase [] GetSubscriptions(bool forceUpdate)
        {
            _subscriptions = _amtSystem.Events.GetAlertSubscriptions(forceUpdate);
            _filters = _amtSystem.Events.GetEventFilters(forceUpdate);
            RebuildAlerts(forceUpdate);
            return _subscriptions;
        }

        private IList<Alert> GetAlerts(bool forceUpdate)
        {
            // Subscriptions first: the event manager builds its filters from the subscriptions it
            // read last.
            _subscriptions = _amtSystem.Events.GetAlertSubscriptions(forceUpdate);
            _filters = _amtSystem.Events.GetEventFilters(forceUpdate);
            RebuildAlerts(forceUpdate);

            return _alerts.Values;
        }

        /// <summary>
        /// Builds a fresh Alert for one ID from forced reads of that ID's filters and
        /// subscriptions. The result is not stored in _alerts, and with nothing returned it is an
        /// empty alert for that ID.
        /// </summary>
        public Alert GetAlert(byte alertSubscriptionID, bool raiseEvents)
        {
                AmtEventFilter[] filters = _amtSystem.Events.GetEventFilters(alertSubscriptionID, true);
                AmtAlertSubscriptionBase[] subscriptions = _amtSystem.Events.GetAlertSubscriptions(alertSubscriptionID, true);

                Alert alert = new Alert(alertSubscriptionID);

                if (filters != null)
                {
                    alert.AddFiltersRange(filters);
                }

                if (subscriptions != null)
                {
                    alert.AddSubscriptionsRange(subscriptions);
                }

                return alert;
        }

        /// <summary>
        /// An unforced read leaves _alerts untouched. A forced one clears it and rebuilds from
        /// _filters, then _subscriptions, so alerts that exist only locally are lost until
        /// InternalRefreshAlerts(false) or AddEmptyAlert puts them back.
        /// </summary>
        private void RebuildAlerts(bool forceUpdate)
        {
            if (!forceUpdate)
            {
                return;
            }

            _alerts.Clear();
            RebuildFilters();
            RebuildSubscriptions();
        }

        /// <summary>
        /// Walks subscriptions in array order. It keeps the current alert while consecutive entries
        /// share a policy ID, and otherwise looks the alert up or creates it. For example, policy
        /// IDs [3, 3, 7, 3] add two subscriptions to alert 3, reach alert 7 (creating it unless a
        /// filter already did), then go back to alert 3 for the last one.
        /// </summary>
        private void RebuildSubscriptions()
        {
            if (_subscriptions == null)
            {
                return;
            }

            if (_subscriptions.Length == 0)
            {
                return;
            }

            Alert alert;
            // The first subscription seeds the current alert, so the loop can compare each
            // following ID against it.
            if (_alerts.ContainsKey(_subscriptions[0].AlertSubscriptionPolicyID))
            {
                alert = _alerts[_subscriptions[0].AlertSubscriptionPolicyID];
            }
            else
            {
                alert = new Alert(_subscriptions[0].AlertSubscriptionPolicyID);
                _alerts.Add(alert.AlertSubscriptionID, alert);
            }
            
            alert.AddSubscription(_subscriptions[0]);           
            for (int i = 1; i < _subscriptions.Length; i++)
            {
                if (alert.AlertSubscriptionID != _subscriptions[i].AlertSubscriptionPolicyID)
                {
                    if (_alerts.ContainsKey(_subscriptions[i].AlertSubscriptionPolicyID))
                    {
                       alert = _alerts[_subscriptions[i].AlertSubscriptionPolicyID];
                    }
                    else
                    {
                        alert = new Alert(_subscriptions[i].AlertSubscriptionPolicyID);
                        _alerts.Add(alert.AlertSubscriptionID, alert);
                    }
                }
                alert.AddSubscription(_subscriptions[i]);
            }
        }

        /// <summary>
        /// Runs before RebuildSubscriptions and creates one alert per distinct filter AlertID,
        /// attaching the first filter seen for that ID. A later filter whose ID is already present
        /// adds no alert.
        /// </summary>
        private void RebuildFilters()
        {
            if (_filters == null)
            {
                return;
            }

            if (_filters.Length == 0)
            {
                return;
            }

            for (int i = 0; i < _filters.Length; i++)
            {
                if (!_alerts.ContainsKey(_filters[i].AlertID))
                {
                    Alert alert = new Alert(_filters[i].AlertID);
                    alert.AddFilter(_filters[i]);
                    _alerts.Add(alert.AlertSubscriptionID, alert);
                }
            }
        }

        public AmtSystem AmtSystem
        {
            get { return _amtSystem; }
        }

        public AmtEventSensor [] Sensors
        {
            get { return _sensors; }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// A deep refresh rebuilds from the ME side and discards every locally added empty alert.
        /// </summary>
        public void RefreshAlerts()
        {
            InternalRefreshAlerts(true);
        }

        /// <summary>
        /// Rebuilds _alerts from a forced read, then either clears the empty-alert list (deep) or
        /// puts back each empty alert whose ID the rebuild did not produce. The event arguments are
        /// read through the properties, which do not rebuild, so the merged list reaches handlers.
        /// A filter, when given, becomes AddedFilter.
        /// </summary>
        private void InternalRefreshAlerts(bool deepRefresh, AmtEventFilter filter)
        {
            GetAlerts(true);

            if (deepRefresh)
            {
                _emptyAlerts.Clear();
            }
            else
            {
                // An ID the ME side already knows keeps its rebuilt alert; the empty one is not
                // added over it.
                foreach (Alert emptyAlert in _emptyAlerts)
                {
                    if (!_alerts.ContainsKey(emptyAlert.AlertSubscriptionID))
                    {
                        _alerts.Add(emptyAlert.AlertSubscriptionID, emptyAlert);
                    }
                }
            }

                      
            OnAlertsRefreshed(Alerts, Filters, Subscriptions, filter);
        }

        private void InternalRefreshAlerts(bool deepRefresh)
        {
            InternalRefreshAlerts(deepRefresh, null);
        }

        /// <summary>
        /// Moves an alert to another subscription ID; nothing happens for null or an unchanged ID.
        /// The cast in the first loop selects Alert's subscription enumeration, and those
        /// subscriptions are cancelled. The filters are then removed on the ME side and added again
        /// under the new ID; the subscriptions are not recreated. An empty alert is renamed in
        /// place, and a shallow refresh follows.
        /// </summary>
        public void UpdateAlert(Alert alert, byte subscriptionId)
        {
            if (alert == null)
            {
                return;
            }

            if (alert.AlertSubscriptionID == subscriptionId)
            {
                return;
            }

            // cancel alert subscriptions
            foreach (AmtAlertSubscriptionBase subscription in (IEnumerable<AmtAlertSubscriptionBase>)alert)
            {
                _amtSystem.Events.CancelAlertSubscription(subscription.Handle);
            }

            // delete event filters            
            foreach (AmtEventFilter filter in alert)
            {
                _amtSystem.Events.RemoveEventFilter(filter.Handle);
            }

            // create event filters with new subscription ID
            foreach (AmtEventFilter filter in alert)
            {
                filter.Filter.AlertSubscriptionPolicyID = subscriptionId;
                uint filterHandle;
                // Only MAX_LIMIT_REACHED ends the loop early, and filters after that point are not
                // added again. The returned handle is not kept; the refresh below rereads the
                // filters.
                if (_amtSystem.Events.AddEventFilter(filter.Filter, out filterHandle) == 
                    AmtCallStatus.MAX_LIMIT_REACHED)
                {
                    break;  // there's no place on ME side
                }
            }

            // The rename must come before the refresh, or the shallow refresh would merge the
            // empty alert back under its old ID.
            ChangeEmptyAlert(alert, subscriptionId);
            InternalRefreshAlerts(false);
        }

        /// <summary>
        /// Alerts outside _emptyAlerts are left as they are; they reappear under the new ID once
        /// the rebuild reads their filters.
        /// </summary>
        private void ChangeEmptyAlert(Alert alert, byte id)
        {
            if (_emptyAlerts.Contains(alert))
            {
                alert.AlertSubscriptionID = id;
            }
        }

        /// <summary>
        /// Adds a local, empty alert for an unused ID and ignores an existing one. The alert goes
        /// into both lists so shallow refreshes keep it, and the event is raised without a rebuild.
        /// </summary>
        public void AddAlert(byte id)
        {
            if (_alerts.ContainsKey(id))
            {
               return;
            }

            Alert alert = new Alert(id);
            _alerts.Add(id, alert);
            _emptyAlerts.Add(alert);
            OnAlertsRefreshed(Alerts, Filters, Subscriptions);
        }

        /// <summary>
        /// Each subscription dispatches to RemoveSubscriptionVisitor through Accept, so the visitor
        /// handles it by its concrete type. The alert's subscriptions are then reread and
        /// published.
        /// </summary>
        public void RemoveSubscriptions(Alert alert, List<AmtAlertSubscriptionBase> subscriptions)
        {
            RemoveSubscriptionVisitor rsVisitor = new RemoveSubscriptionVisitor(_amtSystem);

            foreach (AmtAlertSubscriptionBase subscription in subscriptions)
            {
                subscription.Accept(rsVisitor);
            }

            UpdateSubscriptions(alert);
        }

        /// <summary>
        /// Rereads subscriptions from the ME side; if none remain for this alert it is kept as an
        /// empty alert, without the removed subscriptions, rather than vanishing from the list.
        /// </summary>
        private void UpdateSubscriptions(Alert alert)
        {
            // This forced read rebuilds _alerts from ME data before the alert's own subscriptions
            // are picked out.
            AmtAlertSubscriptionBase[] subscriptions = GetSubscriptions(true);
            AmtAlertSubscriptionBase[] concreteSubscriptions =
                GetConcreteSubscriptions(alert, subscriptions);

            if (concreteSubscriptions.Length == 0)
            {
                AddEmptyAlert(new Alert(alert.AlertSubscriptionID));
            }

            OnSubscriptionsRefreshed(alert, concreteSubscriptions);
        }

        /// <summary>
        /// Adds to _emptyAlerts only when no entry has this ID, and to _alerts only when the key is
        /// free, so repeated calls for one ID add nothing more.
        /// </summary>
        private void AddEmptyAlert(Alert alert)
        {
            if (_emptyAlerts.FindLast(delegate(Alert a)
            {
                return a.AlertSubscriptionID == alert.AlertSubscriptionID;
            }) == null)
            {
                _emptyAlerts.Add(alert);
            }

            if (!_alerts.ContainsKey(alert.AlertSubscriptionID))
            {
                _alerts.Add(alert.AlertSubscriptionID, alert);
            }

        }

        /// <summary>
        /// Keeps, in their given order, the subscriptions whose policy ID equals the alert's ID. It
        /// returns an empty array, not null, when none match.
        /// </summary>
        private AmtAlertSubscriptionBase[] GetConcreteSubscriptions(
            Alert alert, AmtAlertSubscriptionBase[] subscriptions)
        {
            List<AmtAlertSubscriptionBase> concrete = new List<AmtAlertSubscriptionBase>();

            foreach (AmtAlertSubscriptionBase subscription in subscriptions)
            {
                if (alert.AlertSubscriptionID == subscription.AlertSubscriptionPolicyID)
                {
                    concrete.Add(subscription);
                }
            }

            return concrete.ToArray();
        }

        /// <summary>
        /// Uses the Subscriptions property, so the array is read without forcing and _alerts is not
        /// rebuilt.
        /// </summary>
        public AmtAlertSubscriptionBase[] GetConcreteSubscriptions(Alert alert)
        {
            return GetConcreteSubscriptions(alert, Subscriptions);
        }

        /// <summary>
        /// Creates the subscription on the ME side for the alert's ID, then rereads and publishes
        /// that alert's subscriptions.
        /// </summary>
        public void SubscribeForAlert(Alert alert, IPAddress address)
        {
            _amtSystem.Events.SubscribeForAlert(address,
                alert.AlertSubscriptionID);            
            UpdateSubscriptions(alert);
        }

        /// <summary>
        /// Writes the edited filter under its existing handle. A non-success status throws before
        /// any event; otherwise the save event comes before a shallow refresh.
        /// </summary>
        private void UpdateEventFilter(AmtEventFilter filter)
        {
            AmtCallStatus status = _amtSystem.Events.
                UpdateEventFilter(filter.Handle, filter.Filter);

            if (status != AmtCallStatus.SUCCESS)
            {
                throw new AmtSystemException(status);
            }

            OnFilterChangesSaved(filter);
            InternalRefreshAlerts(false);
        }

        public void RemoveAlert(Alert alert)
        {
            if (alert == null)
            {
                return;
            }

            // Read again, so that subscriptions added since the alert was shown are cancelled too.
            alert = GetAlert(alert.AlertSubscriptionID, false);
            foreach (AmtAlertSubscriptionBase subscription in (IEnumerable<AmtAlertSubscriptionBase>)alert)
            {
                _amtSystem.Events.CancelAlertSubscription(subscription);
            }

            foreach (AmtEventFilter filter in alert)
            {
                _amtSystem.Events.RemoveEventFilter(filter.Handle);
            }

            // Taking the alert out of _emptyAlerts before the refresh stops the shallow refresh
            // from putting it back.
            RemoveEmptyAlert(alert);
            InternalRefreshAlerts(false);
        }

        /// <summary>
        /// Removes every empty alert with this ID, not only the given instance.
        /// </summary>
        private void RemoveEmptyAlert(Alert alert)
        {
            _emptyAlerts.RemoveAll(delegate(Alert toCompare)
            {
                return toCompare.AlertSubscriptionID == alert.AlertSubscriptionID;
            });
        }

        /// <summary>
        /// A filter that was only created locally has no ME-side counterpart, so only the events
        /// and refresh are raised; one kept for an alert without subscriptions leaves that alert
        /// and the event manager. A failing remove throws before any event.
        /// </summary>
        public void RemoveFilter(AmtEventFilter filter)
        {
            if (filter == null)
            {
                return;
            }

            if (!IsNewFilter(filter))
            {
                AmtCallStatus status =
                    _amtSystem.Events.RemoveEventFilter(filter.Handle);
                if (status != AmtCallStatus.SUCCESS)
                {
                    throw new AmtSystemException(status);
                }
            }           

            foreach (Alert alert in _emptyAlerts)
            {
                if (alert.AlertSubscriptionID == filter.Filter.AlertSubscriptionPolicyID)
                {
                    alert.RemoveFilter(filter);
                    _amtSystem.Events.RemovePendingFilter(alert.AlertSubscriptionID);
                }
            }

            OnFilterRemoved(filter);
            InternalRefreshAlerts(false);
        }

        /// <summary>
        /// Only builds a default filter locally and remembers it as the new one; nothing reaches
        /// the ME side until SaveFilter. A later call replaces the remembered filter.
        /// </summary>
        public void CreateFilter(Alert alert)
        {
            AmtEventFilter newFilter =  CreateEmptyFilter(alert);
            _newFilter = newFilter;
            OnFilterCreated(alert, newFilter);
        }

        /// <summary>
        /// The filter from the latest CreateFilter. IsNewFilter matches against it by handle, and
        /// that match decides between add and update in SaveFilter, RemoveFilter and
        /// CancelFilterChanges.
        /// </summary>
        private AmtEventFilter _newFilter;

        
        /// <summary>
        /// The alert's ID goes both to the constructor and to AlertSubscriptionPolicyID, which
        /// RemoveFilter and AddEventFilter compare against empty alerts. The other fields get fixed
        /// starting values. FilterAction 0 leaves both SendAlert and LogOnEvent off when the filter
        /// is saved.
        /// </summary>
        private AmtEventFilter CreateEmptyFilter(Alert alert)
        {
            AmtEventFilter filter = new AmtEventFilter(alert.AlertSubscriptionID);
            filter.Filter.AlertSubscriptionPolicyID = alert.AlertSubscriptionID;
            
            // it is 0xFF in AMT specification
            filter.Filter.DeviceAddress = 255;
            filter.Filter.Entity = 0;
            filter.Filter.EntityInstance = 0;
            filter.Filter.EventOffset = 15;
            filter.Filter.EventSensorType = 255;            
            filter.Filter.EventSeverity = 0;
            filter.Filter.EventSourceType = 255;
            filter.Filter.EventType = 255;
            filter.Filter.FilterAction = 0;
            filter.Filter.FilterConfiguration = 0;
            filter.Filter.SensorNumber = 255;

            return filter;
        }

        /// <summary>
        /// The Filter built here goes to the ME side, and the saved filter takes the handle it
        /// returns; it is also attached to matching empty alerts in place of an earlier save under
        /// the same handle, and the refresh carries it as the added filter.
        /// </summary>
        private void AddEventFilter(AmtEventFilter filter)
        {

            Filter amtFilter =
                new Filter(
                filter.Filter.DeviceAddress,
                filter.Filter.EventSensorType,
                filter.Filter.EventOffset,
                filter.Filter.EventSourceType,
                filter.Filter.EventSeverity,
                filter.Filter.SensorNumber,
                filter.Filter.Entity,
                filter.Filter.EntityInstance,
                filter.Filter.AlertSubscriptionPolicyID,
                filter.Filter.EventType
                );
            // FilterAction bit 0 sets SendAlert and bit 7 sets LogOnEvent, so 0x81 gives both,
            // 0x01 gives only SendAlert and 0 gives neither.
            amtFilter.SendAlert = (filter.Filter.FilterAction & 1) != 0;
            amtFilter.LogOnEvent = (filter.Filter.FilterAction & 0x80) != 0;
            uint filterHandle;
            AmtCallStatus status = _amtSystem.Events.AddEventFilter(amtFilter, out filterHandle);
            if (status != AmtCallStatus.SUCCESS)
            {
                throw new AmtSystemException(status);
            }
            // The handle from the ME side replaces the local one before the filter is matched
            // against empty alerts, published or passed as AddedFilter.
            filter.SetNewHandle(filterHandle);
            
            foreach (Alert alert in _emptyAlerts)
            {
                if (alert.AlertSubscriptionID == filter.Filter.AlertSubscriptionPolicyID)
                {
                    alert.RemoveFilter(filter);
                    alert.AddFilter(filter);
                }
            }
            
            OnFilterChangesSaved(filter);
            InternalRefreshAlerts(false, filter);
        }

        /// <summary>
        /// Reads sensors, then the community string, then alerts through a deep refresh, raising
        /// each event as soon as its data is in. Locally added empty alerts are discarded.
        /// </summary>
        public void LoadModel()
        {
            _sensors = _amtSystem.Events.GetSensors(true);
            OnSensorsRefreshed(_sensors);

            _communityString = _amtSystem.Events.GetAlertCommunityString();
            OnCommunityStringRefreshed(_communityString);

            RefreshAlerts();
        }

        public string CommunityString
        {
            get { return _communityString; }
        }

        /// <summary>
        /// The cached string and the event change only when the ME side reports success; any other
        /// status is thrown as an AmtSystemException.
        /// </summary>
        public void ChangeCommunityString(string communityString)
        {
            AmtCallStatus status = _amtSystem.Events.SetAlertCommunityString(communityString);
            if (status != AmtCallStatus.SUCCESS)
            {
                throw new AmtSystemException(status);
            }
            _communityString = communityString;
            OnCommunityStringRefreshed(communityString);
        }

        /// <summary>
        /// Same as LoadModel, including the deep refresh that drops empty alerts.
        /// </summary>
        public void RefreshModel()
        {
            LoadModel();
        }

        /// <summary>
        /// The remembered new filter is added on the ME side; any other filter is updated under its
        /// handle.
        /// </summary>
        public void SaveFilter(AmtEventFilter filter)
        {
            if (IsNewFilter(filter))
            {
                AddEventFilter(filter);
            }
            else
            {
                UpdateEventFilter(filter);
            }
        }

        /// <summary>
        /// Returns false when either filter is null; otherwise filters are matched by handle alone,
        /// not by reference.
        /// </summary>
        private bool IsNewFilter(AmtEventFilter filter)
        {
            return _newFilter != null && filter != null && 
                 _newFilter.Handle == filter.Handle;
        }

        /// <summary>
        /// Reads the event log with a forced update, then its status. Only the free and total
        /// record counts go to EventLogStatusChanged, which is raised before the events are
        /// returned.
        /// </summary>
        public List<AmtEvent> GetEvents()
        {
            AmtEventManager em = _amtSystem.Events;
            List<AmtEvent> events = em.GetEventLog(true);
            
            uint freeRecords;
            uint numberOfRecords;
            uint maxNumberOfRecords;
            bool isEnabled;
            em.GetEventLogStatus(
                out freeRecords, out numberOfRecords,
                out maxNumberOfRecords, out isEnabled);

            OnEventLogStatusChanged(freeRecords, numberOfRecords);
            return events;
        }

        /// <summary>
        /// Only raises the event, telling handlers whether this was the remembered new filter. No
        /// ME call is made and _newFilter is kept.
        /// </summary>
        public void CancelFilterChanges(AmtEventFilter filter)
        {
            if (IsNewFilter(filter))
            {
                OnFilterChangesCanceled(filter, true);
            }
            else
            {
                OnFilterChangesCanceled(filter, false);
            }
        }

        /// <summary>
        /// The returned subscription handle is not used; the subscription list is reread through
        /// UpdateSubscriptions instead.
        /// </summary>
        public void SubscribeForGeneralAlert(Alert alert, IPAddress address, string communityString)
        {
            uint subscriptionHandle;
            _amtSystem.Events.SubscribeForGeneralAlert(address,
                alert.AlertSubscriptionID, communityString, out subscriptionHandle);
            UpdateSubscriptions(alert);
        }
        #endregion

        /// <summary>
        /// Removes a filter by handle only. Unlike RemoveFilter(AmtEventFilter), it raises no
        /// event, refreshes nothing and leaves empty alerts as they are. A failure throws
        /// AmtSystemException.
        /// </summary>
        public void RemoveFilter(uint filterHandle, bool raiseEvents)
        {
            AmtCallStatus status =
                _amtSystem.Events.RemoveEventFilter(filterHandle);
            if (status != AmtCallStatus.SUCCESS)
            {
                throw new AmtSystemException(status);
            }
        }
        /// <summary>
        /// Adds the event filter to the AMT system.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns>The handle the added filter has now.</returns>
        public uint AddFilter(EventFilterType filter)
        {
            uint filterHandle;

                // No event or refresh follows, so the cached alerts show this filter only after
                // the next forced read.
                AmtCallStatus status =
                    _amtSystem.Events.AddEventFilter(filter,
                        out filterHandle);
                if (status != AmtCallStatus.SUCCESS)
                {
                    throw new AmtSystemException(status);
                }
                return filterHandle;
        }
    }
}
