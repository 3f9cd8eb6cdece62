/*
 * Orders alert subscriptions by AlertSubscriptionPolicyID in ascending order and ignores every
 * other field; for IDs 3 and 7 Compare returns -1, and equal IDs return 0.
 */
using System.Collections.Generic;

namespace RALSATOR.AmtSpecific
{
    public class AmtAlertSubscriptionComparer : System.Collections.Generic.IComparer<AmtAlertSubscriptionBase>
    {
        public int Compare(AmtAlertSubscriptionBase x, AmtAlertSubscriptionBase y)
        {
            if(x.AlertSubscriptionPolicyID == y.AlertSubscriptionPolicyID)
                return 0;

            return x.AlertSubscriptionPolicyID < y.AlertSubscriptionPolicyID ? -1 : 1;
        }

       
    }
}
