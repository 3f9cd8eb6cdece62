/*
 * Event argument types that AmtModel uses to hand its data to listeners. Each stores the
 * references given to its constructor and exposes them through read-only properties, without
 * copying arrays or checking for null. The alert-refresh, subscription-refresh and filter-creation
 * arguments derive from the empty AmtModelEventArgs; the rest derive from EventArgs directly.
 */
using System;
using System.Collections.Generic;
using RALSATOR.RemoteStack;

namespace RALSATOR.AmtSpecific
{
    /// <summary>
    /// Sent when edits to a filter are dropped. IsNewFilter tells whether the filter was the
    /// unsaved one from CreateFilter, as AmtModel decided by handle.
    /// </summary>
    public class FilterChangesCanceledEventArgs : EventArgs
    {
        AmtEventFilter _filter;
        bool _isNewFilter;

        public FilterChangesCanceledEventArgs(AmtEventFilter filter,
            bool isNewFilter)
        {
            _filter = filter;
            _isNewFilter = isNewFilter;
        }

        public AmtEventFilter Filter
        {
            get
            {
                return _filter;
            }
        }

        public bool IsNewFilter
        {
            get
            {
                return _isNewFilter;
            }
        }
    }

    /// <summary>
    /// Sent after a filter was added or updated on the ME side. A newly added filter already
    /// carries the handle the ME side returned.
    /// </summary>
    public class FilterChangesSavedEventArgs : EventArgs
    {
        AmtEventFilter _filter;

        public FilterChangesSavedEventArgs(AmtEventFilter filter)
        {
            _filter = filter;
        }

        public AmtEventFilter Filter
        {
            get
            {
                return _filter;
            }
        }
    }

    /// <summary>
    /// Carries the free and total record counts of the event log. The maximum and the enabled state
    /// that GetEvents also reads are not included.
    /// </summary>
    public class EventLogStatusChangedEventArgs : EventArgs
    {
        private uint _numberOfFreeRecords;
        private uint _numberOfRecords;

        public uint NumberOfFreeRecords
        {
            get
            {
                return _numberOfFreeRecords;
            }
        }

        public uint NumberOfRecords
        {
            get
            {
                return _numberOfRecords;
            }
        }

        /// <summary>
        /// The parameter order is free records first, then total records.
        /// </summary>
        public EventLogStatusChangedEventArgs(uint numberOfFreeRecords,
            uint numberOfRecords)
        {
            _numberOfRecords = numberOfRecords;
            _numberOfFreeRecords = numberOfFreeRecords;
        }
    }

    /// <summary>
    /// Sent by RemoveFilter after the filter is gone from the ME side, or straight away for an
    /// unsaved new filter.
    /// </summary>
    public class FilterRemovedEventArgs : EventArgs
    {
        private AmtEventFilter _filter;

        public FilterRemovedEventArgs(AmtEventFilter filter)
        {
            _filter = filter;
        }

        public AmtEventFilter Filter
        {
            get
            {
                return _filter;
            }
        }
    }

    /// <summary>
    /// Sent by LoadModel, and by ChangeCommunityString only after the ME side accepted the new
    /// value.
    /// </summary>
    public class CommunityStringRefreshedEventArgs : EventArgs
    {
        private string _communityString;

        public CommunityStringRefreshedEventArgs(string communityString)
        {
            _communityString = communityString;
        }

        public string CommunityString
        {
            get
            {
                return _communityString;
            }
        }
    }

    /// <summary>
    /// Sent by LoadModel with the sensors it has just read.
    /// </summary>
    public class SensorsRefreshedEventArgs : EventArgs
    {
        private AmtEventSensor [] _sensors;

        public SensorsRefreshedEventArgs(AmtEventSensor[] sensors)
        {
            _sensors = sensors;
        }

        public AmtEventSensor[] Sensors
        {
            get
            {
                return _sensors;
            }
        }
    }


    /// <summary>
    /// Common base with no data of its own.
    /// </summary>
    public class AmtModelEventArgs : EventArgs
    {
        public AmtModelEventArgs()
        {
        }
    }

    /// <summary>
    /// Alerts is the model's SortedList value view, ordered by subscription ID, so it reflects
    /// later changes to the model's list.
    /// </summary>
    public class AlertsRefreshedEventArgs : AmtModelEventArgs
    {
        private IList<Alert> _alerts;
        private AmtEventFilter [] _filters;
        private AmtAlertSubscriptionBase [] _subscriptions;
        private AmtEventFilter _addedFilter;

        public IList<Alert> Alerts
        {
            get
            {
                return _alerts;
            }
        }

        public AmtEventFilter[] Filters
        {
            get
            {
                return _filters;
            }
        }

        public AmtAlertSubscriptionBase[] Subscriptions
        {
            get
            {
                return _subscriptions;
            }
        }

        /// <summary>
        /// Null unless the refresh followed adding a new filter; in that case it is that filter,
        /// carrying its ME handle.
        /// </summary>
        public AmtEventFilter AddedFilter
        {
            get
            {
                return _addedFilter;
            }
        }

        public AlertsRefreshedEventArgs(IList<Alert> alerts,
            AmtEventFilter [] filters, AmtAlertSubscriptionBase [] subscriptions,
            AmtEventFilter filter)
        {
            _alerts = alerts;
            _filters = filters;
            _subscriptions = subscriptions;
            _addedFilter = filter;
        }
    }

    /// <summary>
    /// Subscriptions holds only those whose policy ID equals Alert's ID, and is empty rather than
    /// null when none remain.
    /// </summary>
    public class SubscriptionsRefreshedEventArgs : AmtModelEventArgs
    {
        private Alert _alert;
        private AmtAlertSubscriptionBase [] _subscriptions;

        public Alert Alert
        {
            get
            {
                return _alert;
            }
        }

        public AmtAlertSubscriptionBase[] Subscriptions
        {
            get
            {
                return _subscriptions;
            }
        }

        public SubscriptionsRefreshedEventArgs(Alert alert,
            AmtAlertSubscriptionBase [] subscriptions)
        {
            _alert = alert;
            _subscriptions = subscriptions;
        }
    }


    /// <summary>
    /// Sent by CreateFilter. Filter exists only locally and has not been sent to the ME side.
    /// </summary>
    public class CreateFilterEventArgs : AmtModelEventArgs
    {
        private Alert _alert;
        private AmtEventFilter _filter;

        public Alert Alert
        {
            get { return _alert; }
        }

        public AmtEventFilter Filter
        {
            get { return _filter; }
        }

        public CreateFilterEventArgs(Alert alert, AmtEventFilter filter)
        {
            _alert  = alert;
            _filter = filter;
        }
    }


}
