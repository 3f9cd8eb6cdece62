namespace RALSATOR.AmtSpecific
{
    /// <summary>
    /// A general (SNMP) alert subscription: a destination address with its own community string.
    /// </summary>
    public class AmtAlertSnmpSubscription : AmtAlertSubscriptionBase
    {
        private string _address;
        private string _communityString;

        public AmtAlertSnmpSubscription(uint handle, byte alertSubscriptionPolicyID, string address, string communityString)
            : base(handle, alertSubscriptionPolicyID)
        {
            _address = address;
            _communityString = communityString;
        }

        /// <summary>
        /// The address the alerts are sent to, as text.
        /// </summary>
        public string Address
        {
            get { return _address; }
        }

        /// <summary>
        /// The SNMP community string of the alerts.
        /// </summary>
        public string CommunityString
        {
            get { return _communityString; }
        }

        public override void Accept(RalsaTorAlertSubscriptionVisitor visitor)
        {
            visitor.VisitSnmpSubscription(this);
        }
    }
}
