/*
 * An alert subscription that is delivered over SOAP. The handle and policy ID go to the base
 * class, and the SOAP type object supplies the address.
 */
using System.Xml.Serialization;
using RALSATOR.RemoteStack;

namespace RALSATOR.AmtSpecific
{
    public class AmtAlertSoapSubscription : AmtAlertSubscriptionBase
    {
        private AlertSubscriptionSoapType _alertSubscriptionSoapType;

        public AmtAlertSoapSubscription(uint handle, byte alertSubscriptionPolicyID
                                        , AlertSubscriptionSoapType alertSubscriptionSoapType)
            : base(handle, alertSubscriptionPolicyID)
        {
            _alertSubscriptionSoapType = alertSubscriptionSoapType;
        }

        /// <summary>
        /// Double dispatch: the visitor's SOAP-specific method runs for this object.
        /// </summary>
        public override void Accept(RalsaTorAlertSubscriptionVisitor visitor)
        {
            visitor.VisitSoapSubscription(this);
        }
        public string Address
        {
            get
            {
                // Read from the wrapped SOAP type on each access, not copied at construction.
                return _alertSubscriptionSoapType.Address.Value;
            }
        }

    }
}
