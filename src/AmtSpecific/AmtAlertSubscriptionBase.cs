namespace RALSATOR.AmtSpecific
{
    /// <summary>
    /// An alert subscription of any kind: the device's handle for it and the alert (policy ID) it
    /// belongs to. Visitors tell the kinds apart.
    /// </summary>
    public abstract class AmtAlertSubscriptionBase
    {
        private uint _handle;
        private byte _alertSubscriptionPolicyID;

        protected AmtAlertSubscriptionBase(uint handle, byte alertSubscriptionPolicyID)
        {
            _handle = handle;
            _alertSubscriptionPolicyID = alertSubscriptionPolicyID;
        }

        /// <summary>
        /// The device's handle of the subscription; it changes when the subscription is added again.
        /// </summary>
        public uint Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        /// <summary>
        /// The alert the subscription belongs to.
        /// </summary>
        public byte AlertSubscriptionPolicyID
        {
            get { return _alertSubscriptionPolicyID; }
        }

        /// <summary>
        /// Calls the visitor's method for this kind of subscription.
        /// </summary>
        public abstract void Accept(RalsaTorAlertSubscriptionVisitor visitor);
    }
}
