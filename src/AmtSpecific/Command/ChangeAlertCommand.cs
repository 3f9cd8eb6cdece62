namespace RALSATOR.AmtSpecific.Command
{
    /// <summary>
    /// The root of an alert change: its children (check the alert, process filters, then
    /// subscriptions) run in order, and those that finished are rolled back newest first.
    /// </summary>
    public class ChangeAlertCommand : AmtCompositeCommandBase
    {
        public ChangeAlertCommand(RalsaTorCommandStateListener commandStateListener, ICommandLogListener logListener, byte newSubscriptionID, AmtModel amtModel)
            : base(commandStateListener, logListener, newSubscriptionID, amtModel)
        {
        }
    }
}
