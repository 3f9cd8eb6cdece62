namespace RALSATOR.AmtSpecific.Command
{
    /// <summary>
    /// Moves the alert's subscriptions through its children, old API subscriptions before general
    /// ones.
    /// </summary>
    public class ProcessSubscriptionsCommand : AmtCompositeCommandBase
    {
        public ProcessSubscriptionsCommand(RalsaTorCommandStateListener commandStateListener, ICommandLogListener logListener, byte newSubscriptionID, AmtModel amtModel)
            : base(commandStateListener, logListener, newSubscriptionID, amtModel)
        {
            _canRallback = true;
        }
    }
}
