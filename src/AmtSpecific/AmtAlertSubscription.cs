using System.Net;
using Intel.Manageability.Events;

namespace RALSATOR.AmtSpecific
{
    /// <summary>
    /// A PET subscription of the device, as the event manager reads it: the alert is the
    /// subscription's FilterID and the address its destination.
    /// </summary>
    public class AmtAlertSubscription : AmtAlertSubscriptionBase
    {
        private PETSubscription _subscription;

        public AmtAlertSubscription(PETSubscription subscription)
            : base(subscription.Handle, subscription.FilterID)
        {
            _subscription = subscription;
        }

        /// <summary>
        /// The wrapped subscription of the library.
        /// </summary>
        public PETSubscription Subscription
        {
            get { return _subscription; }
        }

        /// <summary>
        /// The address the alerts are sent to.
        /// </summary>
        public IPAddress Address
        {
            get { return IPAddress.Parse(_subscription.Destination); }
        }

        public override void Accept(RalsaTorAlertSubscriptionVisitor visitor)
        {
            visitor.VisitSubscription(this);
        }
    }
}
