/*
 * Visitor that registers alert subscriptions on the system passed to its constructor and tags each
 * one with the single subscription ID given there. A subscription's Accept picks the matching
 * Visit method. The SNMP and generic paths call the system's event service and write the returned
 * handle back onto the subscription object, so a later removal can cancel it by that handle.
 */
using System.Net;
using RALSATOR.RemoteStack;

namespace RALSATOR.AmtSpecific
{
    public class AddSubscriptionVisitor : RalsaTorAlertSubscriptionVisitor
    {
        #region Fields (2) 

        private AmtSystem _amtSystem;

        private byte _subscriptionID;

        #endregion Fields 

        #region Constructors (1) 

        public AddSubscriptionVisitor(AmtSystem amtSystem, byte subscriptionID)
        {
            _amtSystem = amtSystem;
            _subscriptionID = subscriptionID;
        }

        #endregion Constructors 

        #region Methods (3) 

        // Public Methods (3) 

        public void VisitSoapSubscription(AmtAlertSoapSubscription soapAlertSubscription)
        {
        }

        public void VisitSnmpSubscription(AmtAlertSnmpSubscription snmpAlertSubscription)
        {
            // IPAddress.Parse throws on a null or malformed address string, before any subscribe
            // call is made.
            IPAddress address = IPAddress.Parse(snmpAlertSubscription.Address);

            uint subscriptionHandle;

            _amtSystem.Events.SubscribeForGeneralAlert(address
                                                      , _subscriptionID
                                                      , snmpAlertSubscription.CommunityString
                                                      , out subscriptionHandle);

            snmpAlertSubscription.Handle = subscriptionHandle;
        }

        public void VisitSubscription(AmtAlertSubscription alertSubscription)
        {
            uint subscriptionHandle;

            AmtCallStatus status = _amtSystem.Events.SubscribeForAlert(alertSubscription.Address, _subscriptionID,
                                                                      out subscriptionHandle);

            // Throwing here skips the handle assignment, so on failure the subscription keeps
            // whatever handle it had before.
            if(status != AmtCallStatus.SUCCESS)
                throw new AmtSystemException(status);

            alertSubscription.Handle = subscriptionHandle;
        }

        #endregion Methods 
    }
}
