/*
 * Moves every plain (non-SOAP, non-SNMP) alert subscription of the alert held in the memento to
 * the new subscription ID. It builds one UpdateSubscriptionCommand per subscription and runs them
 * in list order. Each child that can roll back is kept for the composite base's Rollback.
 * Cancellation is checked before each child, and the first status other than Succeeded is returned
 * at once.
 */
using System.Collections.Generic;
using RALSATOR.RemoteStack;
using RALSATOR.UI;

namespace RALSATOR.AmtSpecific.Command
{
    public class ProcessOldApiSubscriptionsCommand : AmtCompositeCommandBase
    {
        /// <summary>
        /// Collects only subscriptions that arrive through VisitSubscription. SOAP and SNMP
        /// subscriptions are ignored.
        /// </summary>
        private class OldSubscriptionRetrieverVisitor : RalsaTorAlertSubscriptionVisitor
        {
            private List<AmtAlertSubscriptionBase> _subscriptions;

            internal OldSubscriptionRetrieverVisitor()
            {
                _subscriptions = new List<AmtAlertSubscriptionBase>();
            }

            public void VisitSoapSubscription(AmtAlertSoapSubscription soapAlertSubscription)
            {
            }

            public void VisitSnmpSubscription(AmtAlertSnmpSubscription snmpAlertSubscription)
            {
            }
            public void VisitSubscription(AmtAlertSubscription alertSubscription)
            {
                _subscriptions.Add(alertSubscription);
            }

            public IList<AmtAlertSubscriptionBase> Subscriptions
            {
                get { return _subscriptions; }
            }
        }
        public ProcessOldApiSubscriptionsCommand(RalsaTorCommandStateListener commandStateListener, ICommandLogListener logListener, byte newSubscriptionID, AmtModel amtModel)
            : base(commandStateListener, logListener, newSubscriptionID, amtModel)
        {
            _commandDescription = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessOldApiSubscriptionsCommand_DescriptionProgress");
            _rollbalckDescription = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessOldApiSubscriptionsCommand_RollbackProgress");
            _canRallback = true;
        }

        public override CommandStatus Execute(IMemento<AlertChangeState> memento)
        {
            _commandStateListener.CommandStarted(this);
            _logListener.AddLogMessage(WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessOldApiSubscriptionsCommand_DescriptionLog"));

            // The subscriptions come from the alert currently stored in the memento, which may
            // have been replaced by an earlier command.
            foreach (AmtAlertSubscriptionBase oldSubscription in GetOldApiSubscriptions(memento.State.Alert.Subscriptions))
            {
                // Always check this in new iterations of loops.
                if (IsCanceled)
                {
                    return CommandStatus.Canceled;
                }

                // Each child moves exactly one subscription, using the shared new ID and model.
                UpdateSubscriptionCommand command = new UpdateSubscriptionCommand(_commandStateListener, _logListener, _newSubscriptionID, _amtModel, oldSubscription);
                CurrentCommand = command;
                CommandStatus commandStatus = command.Execute(memento);
                // The child is kept even when it failed, because it may already have removed its
                // subscription and must be able to restore it.
                if (command.CanRallback)
                {
                    _completedCommands.Push(command);
                }
                if (commandStatus != CommandStatus.Succeeded)
                {
                    return commandStatus;
                }
            }

            // An alert with no plain subscriptions leaves nothing to undo, so CanRallback becomes
            // false.
            _canRallback = (_completedCommands.Count > 0);

            return CommandStatus.Succeeded;
        }

        /// <summary>
        /// Logs the rollback and lets the composite base undo the kept children.
        /// </summary>
        public override CommandStatus Rollback()
        {
            _commandStateListener.RollbackStarted(this);
            _logListener.AddLogMessage(WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessOldApiSubscriptionsCommand_RollbackLog"));
            return base.Rollback();
        }

        /// <summary>
        /// Runs the visitor over every subscription and returns the subset the visitor collected.
        /// </summary>
        private static IList<AmtAlertSubscriptionBase> GetOldApiSubscriptions(IList<AmtAlertSubscriptionBase> subscriptions)
        {
            OldSubscriptionRetrieverVisitor visitor = new OldSubscriptionRetrieverVisitor();
            foreach (AmtAlertSubscriptionBase subscription in subscriptions)
            {
                subscription.Accept(visitor);
            }
            return visitor.Subscriptions;
        }
    }
}
