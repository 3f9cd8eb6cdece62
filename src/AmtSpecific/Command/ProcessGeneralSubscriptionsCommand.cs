/*
 * Moves every SNMP subscription of the alert held in the memento to the new subscription ID. It
 * runs one UpdateGeneralSubscriptionCommand per subscription, in list order. Each child that can
 * roll back is kept in _completedCommands, and Rollback hands the undo to the composite base after
 * a progress notice and a log entry. Cancellation is checked before each child, and the first
 * child status other than Succeeded ends the run with that status.
 */
using System.Collections.Generic;
using RALSATOR.RemoteStack;
using RALSATOR.UI;

namespace RALSATOR.AmtSpecific.Command
{
    public class ProcessGeneralSubscriptionsCommand : AmtCompositeCommandBase
    {
        /// <summary>
        /// Collects only SNMP subscriptions. SOAP and plain subscriptions are skipped by the empty
        /// visit methods.
        /// </summary>
        private class GeneralSubscriptionRetrieverVisitor : RalsaTorAlertSubscriptionVisitor
        {
            public void VisitSoapSubscription(AmtAlertSoapSubscription soapAlertSubscription)
            {
            }

            public void VisitSnmpSubscription(AmtAlertSnmpSubscription snmpAlertSubscription)
            {
                _subscriptions.Add(snmpAlertSubscription);
            }

            public void VisitSubscription(AmtAlertSubscription alertSubscription)
            {
            }

            public IList<AmtAlertSubscriptionBase> Subscriptions
            {
                get { return _subscriptions; }
            }
            private List<AmtAlertSubscriptionBase> _subscriptions = new List<AmtAlertSubscriptionBase>();
        }

        public ProcessGeneralSubscriptionsCommand(RalsaTorCommandStateListener commandStateListener, ICommandLogListener logListener, byte newSubscriptionID, AmtModel amtModel)
            : base(commandStateListener, logListener, newSubscriptionID, amtModel)
        {
            _commandDescription = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessGeneralSubscriptionsCommand_DescriptionProgress");
            _rollbalckDescription = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessGeneralSubscriptionsCommand_RollbackProgress");
            _canRallback = true;
        }

        public override CommandStatus Execute(IMemento<AlertChangeState> memento)
        {
            _commandStateListener.CommandStarted(this);
            _logListener.AddLogMessage(WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessGeneralSubscriptionsCommand_DescriptionLog"));

            // The list is built once from memento.State.Alert, the alert stored in the memento
            // before this command runs.
            foreach (AmtAlertSubscriptionBase oldSubscription in GetGeneralSubscriptions(memento.State.Alert.Subscriptions))
            {
                // Always check this in new iterations of loops.
                if (IsCanceled)
                {
                    return CommandStatus.Canceled;
                }

                // Each child receives the same listeners, model and new ID, plus one subscription
                // to move.
                UpdateGeneralSubscriptionCommand command = new UpdateGeneralSubscriptionCommand(_commandStateListener, _logListener, _newSubscriptionID, _amtModel, oldSubscription);
                // Exposes the running child through CurrentCommand while it executes.
                CurrentCommand = command;
                CommandStatus commandStatus = command.Execute(memento);
                // The child is kept before its status is checked, so a child that failed after
                // removing its subscription is still available to roll back.
                if (command.CanRallback)
                {
                    _completedCommands.Push(command);
                }
                if (commandStatus != CommandStatus.Succeeded)
                {
                    return commandStatus;
                }
            }

            // With no SNMP subscriptions the loop never runs, the count stays 0, and the command
            // reports that it cannot roll back.
            _canRallback = (_completedCommands.Count > 0);

            return CommandStatus.Succeeded;
        }

        /// <summary>
        /// Notifies the listener and logs before delegating to the composite base, which holds the
        /// kept children.
        /// </summary>
        public override CommandStatus Rollback()
        {
            _commandStateListener.RollbackStarted(this);
            _logListener.AddLogMessage(WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessGeneralSubscriptionsCommand_RollbackLog"));
            return base.Rollback();
        }

        /// <summary>
        /// Filtering is done by visiting each subscription, and the input list is left unchanged.
        /// </summary>
        private static IList<AmtAlertSubscriptionBase> GetGeneralSubscriptions(IList<AmtAlertSubscriptionBase> subscriptions)
        {
            GeneralSubscriptionRetrieverVisitor visitor = new GeneralSubscriptionRetrieverVisitor();
            foreach (AmtAlertSubscriptionBase subscription in subscriptions)
            {
                subscription.Accept(visitor);
            }
            return visitor.Subscriptions;
        }
    }
}
