/*
 * Visitor that cancels alert subscriptions on the given system. Every subscription kind goes
 * through the same private method, which cancels by the subscription's stored Handle.
 */
using RALSATOR.RemoteStack;

namespace RALSATOR.AmtSpecific
{
    public class RemoveSubscriptionVisitor : RalsaTorAlertSubscriptionVisitor
    {
        #region Fields (1) 

        private AmtSystem _amtSystem;

        #endregion Fields 

        #region Constructors (1) 

        public RemoveSubscriptionVisitor(AmtSystem amtSystem)
        {
            _amtSystem = amtSystem;
        }

        #endregion Constructors 

        #region Methods (4) 

        // Public Methods (3) 

        public void VisitSoapSubscription(AmtAlertSoapSubscription soapAlertSubscription)
        {
            RemoveAlertSubscription(soapAlertSubscription);
        }

        public void VisitSnmpSubscription(AmtAlertSnmpSubscription snmpAlertSubscription)
        {
            RemoveAlertSubscription(snmpAlertSubscription);
        }

        public void VisitSubscription(AmtAlertSubscription alertSubscription)
        {
            RemoveAlertSubscription(alertSubscription);
        }

        // Private Methods (1) 

        private void RemoveAlertSubscription(AmtAlertSubscriptionBase alertSubscription)
        {
            // The Handle must be the one recorded when the subscription was added; a non-SUCCESS
            // status is raised as AmtSystemException, and the caller decides how to go on.
            AmtCallStatus status = _amtSystem.Events.CancelAlertSubscription(alertSubscription.Handle);

            if (status != AmtCallStatus.SUCCESS)
                throw new AmtSystemException(status);
        }

        #endregion Methods 
    }
}
