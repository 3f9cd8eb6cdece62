/*
 * Holds a byte subscription ID together with two independent lists: event filters and alert
 * subscriptions. Filters and subscriptions are added singly or in ranges and removed by matching
 * their Handle. A plain foreach over an Alert yields its filters; to iterate subscriptions, cast
 * to IEnumerable<AmtAlertSubscriptionBase> or use the Subscriptions property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RALSATOR.RemoteStack;

namespace RALSATOR.AmtSpecific
{

    public class Alert : IEnumerable<AmtEventFilter>, IEnumerable<AmtAlertSubscriptionBase>
    {
        byte _alertSubscriptionID;
        List<AmtEventFilter> _filters;
        List<AmtAlertSubscriptionBase> _subscriptions;

        public Alert(byte alertSubscriptionID)
        {
            _alertSubscriptionID = alertSubscriptionID;
            _filters = new List<AmtEventFilter>();
            _subscriptions = new List<AmtAlertSubscriptionBase>();
        }

        public byte AlertSubscriptionID
        {
            get
            {
                return _alertSubscriptionID;
            }
            set
            {
                _alertSubscriptionID = value;
            }
        }

        public void AddFilter(AmtEventFilter filter)
        {
            _filters.Add(filter);
        }

        /// <summary>
        /// Drops the filters with the handle of the given one.
        /// </summary>
        public void RemoveFilter(AmtEventFilter filter)
        {
            // Every entry whose Handle equals the given filter's is removed, so if two filters
            // share handle 5, both go.
            _filters.RemoveAll(delegate(AmtEventFilter toCompare)
            {
                return toCompare.Handle == filter.Handle;
            });
        }

        public void AddFiltersRange(IList<AmtEventFilter> filters)
        {
            _filters.AddRange(filters);
        }

        public void AddSubscription(AmtAlertSubscriptionBase subscription)
        {
            _subscriptions.Add(subscription);
        }

        public void AddSubscriptionsRange(IList<AmtAlertSubscriptionBase> subscriptions)
        {
            _subscriptions.AddRange(subscriptions);
        }

        /// <summary>
        /// Being the public GetEnumerator, this is the one foreach binds to when iterating an Alert
        /// directly.
        /// </summary>
        public IEnumerator<AmtEventFilter> GetEnumerator()
        {
            foreach (AmtEventFilter filter in _filters)
            {
                yield return filter;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return null;
        }

        /// <summary>
        /// Reached only through an explicit cast, because the filter enumerator takes the public
        /// slot.
        /// </summary>
        IEnumerator<AmtAlertSubscriptionBase> IEnumerable<AmtAlertSubscriptionBase>.GetEnumerator()
        {
            foreach (AmtAlertSubscriptionBase subscriptions in _subscriptions)
            {
                yield return subscriptions;
            }
        }

        public void RemoveSubscription(AmtAlertSubscriptionBase subscription)
        {
            Predicate<AmtAlertSubscriptionBase> hasSameHandle = delegate(AmtAlertSubscriptionBase toFind)
            {
                return toFind.Handle == subscription.Handle;
            };
            // Unlike RemoveFilter, only the last entry with a matching handle is looked up. With
            // no match FindLast returns null, and Remove then leaves the list unchanged.
            AmtAlertSubscriptionBase sub = _subscriptions.FindLast(hasSameHandle);
            _subscriptions.Remove(sub);
        }

        /// <summary>
        /// Returns the live list itself, so callers' additions and removals change this alert's
        /// subscriptions.
        /// </summary>
        public IList<AmtAlertSubscriptionBase> Subscriptions
        {
            get
            {
                return _subscriptions;
            }
        }
    } 
}
