using System;

using RALSATOR.AmtSpecific;

namespace RALSATOR.UI
{
	/// <summary>
	/// Each constructor fills one field only; the rest stay null, or false for ForceUpdate.
	/// </summary>
	public class AlertSubscriptionsControlEventArgs : EventArgs
	{
		private RALSATOR.RemoteStack.AmtEventFilter[] _filters;
		private bool _forceUpdate = false;
		private AmtAlertSubscriptionBase _subscription;
		private AmtAlertSubscriptionBase[] _removedSubscription;

		/// <summary>
		/// Whether an update is forced.
		/// </summary>
		public bool ForceUpdate
		{
			get
			{
				return _forceUpdate;
			}
			set
			{
				_forceUpdate = value;
			}
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public AlertSubscriptionsControlEventArgs() {}

		/// <summary>
		/// Constructor with force update flag.
		/// </summary>
		public AlertSubscriptionsControlEventArgs(bool forceUpdate)
		{
			_forceUpdate = forceUpdate;
		}

		/// <summary>
		/// Constructor with event filters.
		/// </summary>
		public AlertSubscriptionsControlEventArgs(RALSATOR.RemoteStack.AmtEventFilter[] filters)
		{
			_filters = filters;
		}

		/// <summary>
		/// Constructor with a subscription
		/// </summary>
		public AlertSubscriptionsControlEventArgs(AmtAlertSubscriptionBase subscription)
		{
			_subscription = subscription;
		}

		/// <summary>
		/// Constructor with removed alert subscriptions
		/// </summary>
		public AlertSubscriptionsControlEventArgs(AmtAlertSubscriptionBase[] removedSubscription)
		{
			_removedSubscription = removedSubscription;
        }
        
        		
		#region Properties
		public RALSATOR.RemoteStack.AmtEventFilter[] Filters
		{
			get { return _filters; }
		}

		public AmtAlertSubscriptionBase Subscription
		{
			get { return _subscription; }
		}

		/// <summary>
		/// Returns the array given to the constructor, not a copy, so changes to it show through.
		/// </summary>
		public AmtAlertSubscriptionBase[] RemovedSubscriptions
		{
			get { return _removedSubscription; }
		}
		#endregion
	}
}
