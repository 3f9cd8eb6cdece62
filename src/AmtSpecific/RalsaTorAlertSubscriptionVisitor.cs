namespace RALSATOR.AmtSpecific
{
    /// <summary>
    /// Visits the kinds of alert subscriptions.
    /// </summary>
    public interface RalsaTorAlertSubscriptionVisitor
    {
        void VisitSoapSubscription(AmtAlertSoapSubscription soapAlertSubscription);
        void VisitSnmpSubscription(AmtAlertSnmpSubscription snmpAlertSubscription);
        void VisitSubscription(AmtAlertSubscription alertSubscription);
    }
}
