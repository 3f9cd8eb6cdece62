/*
 * Carries the state that the alert-change commands share through the memento: the alert being
 * changed, the subscription ID it is moving to, and the ID it had before the change.
 */
namespace RALSATOR.AmtSpecific.Command
{
    public class AlertChangeState
    {
        private Alert _alert;
        private byte _newAlertSubscriptionID;
        private byte _oldAlertSubscriptionID;

        public AlertChangeState(Alert alert, byte newAlertSubscriptionID)
        {
            _alert = alert;
            _newAlertSubscriptionID = newAlertSubscriptionID;
            // Copied from the alert when the state is built, so a later replacement of Alert
            // leaves the original ID in place for rollback.
            _oldAlertSubscriptionID = alert.AlertSubscriptionID;
        }

        public Alert Alert
        {
            get { return _alert; }
            set { _alert = value; }
        }

        public byte newAlertSubscriptionID
        {
            get { return _newAlertSubscriptionID; }
            set { _newAlertSubscriptionID = value; }
        }

        public byte OldAlertSubscriptionID
        {
            get { return _oldAlertSubscriptionID; }
            set { _oldAlertSubscriptionID = value; }
        }
    }
}
