/*
 * Wraps one device event filter record with the handle of the subscription that holds it and the
 * ID of the alert it belongs to, and renders both as display text. Instances come from an existing
 * record, from an alert ID alone, or from a PETSubscription. A subscription's SendAlert and
 * LogOnEvent flags are packed into FilterAction bits 0x01 and 0x80, the same bits
 * AmtEventManager.AddEventFilter reads back. FilterConfiguration bit 0x80 marks the filter enabled
 * and bit 0x40 read-only. Display text comes from the shared AmtResourceProxy instance taken at
 * construction.
 */
using System;
using System.Text;
using RALSATOR;
using RALSATOR.UI;
using Intel.Manageability.Events;

namespace RALSATOR.RemoteStack
{
    public class AmtEventFilter
    {
        #region Member Variables
        /// <summary>
        /// Zero when the instance is built from an alert ID alone; SetNewHandle replaces it.
        /// </summary>
        uint _handle;
        EventFilterType _filter;
        AmtResourceProxy _resourceProxy;
        /// <summary>
        /// The alert ID returned by AlertID; it is kept apart from the record's
        /// AlertSubscriptionPolicyID and can differ from it.
        /// </summary>
        byte _alertSubscriptionID;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the event filter handle
        /// </summary>
        /// <returns></returns>
        public uint Handle
        {
            get { return _handle; }
        }

        /// <summary>
        /// Gets the amt event filter.
        /// </summary>
        /// <returns></returns>
        public EventFilterType Filter
        {
            get { return _filter; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="AmtEventFilter"/> class
        /// from an already existing Amt event filter (from the PSL).
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <param name="filter">The filter.</param>
        public AmtEventFilter(uint handle, EventFilterType filter)
        {
            _handle = handle;
            _filter = filter;
            // Here the alert ID comes from the record itself.
            _alertSubscriptionID = _filter.AlertSubscriptionPolicyID;
            _resourceProxy = AmtResourceProxy.Instance;
        }

        public AmtEventFilter(byte alertID)
        {
            // The handle stays 0 and alertID is not written into the new record's
            // AlertSubscriptionPolicyID, so AlertID and Filter.AlertSubscriptionPolicyID may
            // disagree.
            _filter = new EventFilterType();
            _alertSubscriptionID = alertID;
            _resourceProxy = AmtResourceProxy.Instance;
        }

        public AmtEventFilter(Intel.Manageability.Events.PETSubscription subscription)
        {
            // The filter lives in the subscription, so the subscription's handle names it.
            _handle = subscription.Handle;
            _filter = new EventFilterType();
            _filter.AlertSubscriptionPolicyID = subscription.Filter.PolicyID;
            _filter.DeviceAddress = subscription.Filter.DeviceAddress;
            _filter.Entity = subscription.Filter.Entity;
            _filter.EntityInstance = subscription.Filter.EntityInstance;
            _filter.EventOffset = subscription.Filter.EventOffset;
            _filter.EventSensorType = subscription.Filter.EventSensorType;
            _filter.EventSeverity = subscription.Filter.EventSeverity;
            _filter.EventSourceType = subscription.Filter.EventSourceType;
            _filter.EventType = subscription.Filter.EventType;
            _filter.SensorNumber = subscription.Filter.SensorNumber;
            // 128 sets bit 0x80 only, so GetActionString treats the filter as enabled and
            // IsReadOnly is false.
            _filter.FilterConfiguration = 128;
            _filter.FilterAction = 0;
            // Example: SendAlert alone gives 1 ("Alert Event"), LogOnEvent alone gives 128, and
            // both give 129 ("Log & Alert Event").
            if (subscription.Filter.SendAlert)
                _filter.FilterAction |= 1;
            if (subscription.Filter.LogOnEvent)
                _filter.FilterAction |= 128;
            
            // AlertID takes the subscription's FilterID, while the record's policy ID above comes
            // from its Filter.
            _alertSubscriptionID = subscription.FilterID;
            _resourceProxy = AmtResourceProxy.Instance;
        }

        public byte AlertID
        {
            get { return _alertSubscriptionID; }
        }

        public bool IsReadOnly
        {
            // E.g. 0xC0 gives true; a filter built from a subscription has 128 and gives false.
            get { return ((_filter.FilterConfiguration & 0x40) == 0x40); }
        }

        /// <summary>
        /// Gets the event filter string.
        /// </summary>
        /// <returns></returns>
        public string GetFilterString()
        {
            StringBuilder sb = new StringBuilder();
            string delim = ", ";

            _resourceProxy.EntityTypesResource.GetResource(Filter.Entity);

            // Entity uses 0 as its wildcard, while event type and sensor type use 255 below.
            if (Filter.Entity == 0)
            {
                sb.Append(_resourceProxy.EntityTypesResource.Any);
            }
            else
            {
                sb.Append(_resourceProxy.EntityTypesResource.GetResource(Filter.Entity));
            }

            // EventType
            if (Filter.EventType == 255)
            {
                // With event type 255 the offset is skipped as well, since it only qualifies a
                // specific event type.
                sb.Append(delim);
                sb.Append(_resourceProxy.EventTypesResource.Any);
            }
            else
            {
                sb.Append(delim);
                sb.Append(_resourceProxy.EventTypesResource.GetResource(Filter.EventType));

                // EventOffset
                uint offset = Filter.EventOffset;
                // rules
                if (offset != 15)
                {
                    // Offset 15 is the value the match-all filter in
                    // AmtEventManager.RemoveEventFilter uses, so it adds no text; any other offset
                    // is formatted with the EventTypes_Offset resource and appended straight after
                    // the event type name without a delimiter.
                    sb.Append(ResourceFormatHelper.TryFormat(_resourceProxy.GetResource("EventTypes_Offset"), Filter.EventOffset));
                }
            }

            // EventSensorType
            if (Filter.EventSensorType == 255)
            {
                sb.Append(delim);
                sb.Append(_resourceProxy.EventSensorTypesResource.Any);
            }
            else
            {
                sb.Append(delim);
                sb.Append(_resourceProxy.EventSensorTypesResource.GetResource(Filter.EventSensorType));
            }

            // Example: entity 0, event type 255 and sensor type 255 give the Any texts of the
            // three resources joined by ", ".
            return sb.ToString();
        }

        /// <summary>
        /// Clone the event filter
        /// </summary>
        /// <returns></returns>
        public AmtEventFilter Clone()
        {
            // The clone gets its own record object, so setting a field on the clone's Filter
            // leaves this instance's record untouched.
            EventFilterType FilterClone = new EventFilterType();

            FilterClone.AlertSubscriptionPolicyID = _filter.AlertSubscriptionPolicyID;
            FilterClone.DeviceAddress = _filter.DeviceAddress;
            FilterClone.Entity = _filter.Entity;
            FilterClone.EntityInstance = _filter.EntityInstance;
            FilterClone.EventOffset = _filter.EventOffset;
            FilterClone.EventSensorType = _filter.EventSensorType;
            FilterClone.EventSeverity = _filter.EventSeverity;
            FilterClone.EventSourceType = _filter.EventSourceType;
            FilterClone.EventType = _filter.EventType;
            FilterClone.FilterAction = _filter.FilterAction;
            FilterClone.FilterConfiguration = _filter.FilterConfiguration;
            FilterClone.SensorNumber = _filter.SensorNumber;

            // The clone keeps the handle and copies _alertSubscriptionID as its AlertID.
            AmtEventFilter clone = new AmtEventFilter(Handle, FilterClone);
            // The (handle, filter) constructor took AlertID from the record's policy ID; this
            // restores this instance's own ID, which can differ after the alert-ID or subscription
            // constructor.
            clone._alertSubscriptionID = _alertSubscriptionID;
            return clone;
        }

        /// <summary>
        /// Get Action for this filter
        /// </summary>
        /// <returns>Action applied by filter</returns>
        public string GetActionString()
        {
            string FilterAction = "";
            // With bit 0x80 of FilterConfiguration clear, the action bits are not read at all.
            if ((Filter.FilterConfiguration & 0x80) == 0)
            {
                FilterAction = "Disabled Filter";
            }
            else
            {
                // The four tests cover each pair of values of FilterAction bits 0x80 and 0x01
                // once, so exactly one assigns and other bits are ignored. Example: 0x81 gives
                // "Log & Alert Event".
                if (((Filter.FilterAction & 0x80) == 0) & ((Filter.FilterAction & 0x1) == 0))
                {
                    FilterAction ="Do Nothing";
                    
                }
                if (((Filter.FilterAction & 0x80) != 0) & ((Filter.FilterAction & 0x1) == 0))
                {
                    FilterAction ="Log Event";
                }
                if (((Filter.FilterAction & 0x80) == 0) & ((Filter.FilterAction & 0x1) != 0))
                {
                    FilterAction ="Alert Event";
                }
                if (((Filter.FilterAction & 0x80) != 0) & ((Filter.FilterAction & 0x1) != 0))
                {
                    FilterAction ="Log & Alert Event";
                }
            }

            return FilterAction;
        }

        public void SetNewHandle(uint handle)
        {
            // Only the handle changes; the record and AlertID are left as they are.
            this._handle = handle;
        }

        #endregion
    }
}
