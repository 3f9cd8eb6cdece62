/*
 * Moves one alert subscription to a new subscription ID by removing it and adding it back through
 * platform visitors. Execute removes first and adds only if removal succeeded. Flags record each
 * step that took effect, so Rollback can reverse exactly those steps. Derived classes supply only
 * the logging hooks called after each step and after rollback. The class is also its own visitor,
 * which it uses once at construction to capture the subscription's address for those messages.
 */
using System;
using RALSATOR.RemoteStack;

namespace RALSATOR.AmtSpecific.Command
{
    /// <summary>
    /// Implements the visitor itself only to read the address from the concrete subscription type.
    /// </summary>
    public abstract class UpdateSubscriptionCommandBase : AmtCommandBase, RalsaTorAlertSubscriptionVisitor
    {
        protected AmtAlertSubscriptionBase _subscription;
        /// <summary>
        /// These flags are set just after the matching visitor returns without throwing, and
        /// Rollback reads them.
        /// </summary>
        private bool _subscriptionRemoved;
        private bool _subscriptionAdded;
        private RemoveSubscriptionVisitor _removeSubscriptionVisitor;
        /// <summary>
        /// Bound to the new ID at construction. Rollback builds a separate add visitor for the old
        /// ID.
        /// </summary>
        private AddSubscriptionVisitor _addSubscriptionVisitor;
        protected byte _oldSubscriptionID;
        protected string _addressString;

        protected abstract void RollbackSubscriptionChangesFailed(Exception exception);
        protected abstract void RollbackSubscriptionChangesSucceeded();
        protected abstract void AddSubscriptionSucceeded();
        protected abstract void RemoveSubscriptionSucceeded();
        protected abstract void AddSubscriptionFailed(Exception exception);
        protected abstract void RemoveSubscriptionFailed(Exception exception);

        public UpdateSubscriptionCommandBase(RalsaTorCommandStateListener commandStateListener, ICommandLogListener logListener, byte newSubscriptionID, AmtModel amtModel, AmtAlertSubscriptionBase subscription)
            : base(commandStateListener, logListener, newSubscriptionID, amtModel)
        {
            if (subscription == null)
            {
                throw new System.NullReferenceException("filter is null");
            }

            _subscription = subscription;

            _canRallback = true;

            _removeSubscriptionVisitor = new RemoveSubscriptionVisitor(_amtModel.AmtSystem);
            _addSubscriptionVisitor = new AddSubscriptionVisitor(_amtModel.AmtSystem, newSubscriptionID);
            // Visiting here sets _addressString for SNMP and plain subscriptions. For a SOAP
            // subscription it stays unset.
            _subscription.Accept(this);
        }

        protected override void CancelInternal()
        {
        }

        protected override void ResumeInternal()
        {
        }

        protected override void SuspendInternal()
        {
        }

        public override CommandStatus Execute(IMemento<AlertChangeState> memento)
        {
            // Read from the memento at Execute time and kept, because Rollback needs it to restore
            // the subscription.
            _oldSubscriptionID = memento.State.OldAlertSubscriptionID;

            // Removal comes first. If it fails, the add step is skipped and Failed is returned
            // with nothing added.
            CommandStatus commandStatus = RemoveSubscription(memento);
            if (commandStatus == CommandStatus.Succeeded)
            {
                commandStatus = AddSubscription(memento);
            }

            return commandStatus;
        }

        private CommandStatus AddSubscription(IMemento<AlertChangeState> memento)
        {
            CommandStatus commandStatus = CommandStatus.Succeeded;
            try
            {
                // If the visitor throws, _subscriptionAdded stays false and Rollback will not try
                // to remove anything.
                _subscription.Accept(_addSubscriptionVisitor);
                _subscriptionAdded = true;
                AddSubscriptionSucceeded();
            }
            catch (Exception e)
            {
                AddSubscriptionFailed(e);
                commandStatus = CommandStatus.Failed;
            }
            return commandStatus;
        }

        private CommandStatus RemoveSubscription(IMemento<AlertChangeState> memento)
        {
            CommandStatus commandStatus = CommandStatus.Succeeded;
            try
            {
                _subscription.Accept(_removeSubscriptionVisitor);
                _subscriptionRemoved = true;
                RemoveSubscriptionSucceeded();
            }
            catch (Exception e)
            {
                RemoveSubscriptionFailed(e);
                commandStatus = CommandStatus.Failed;
            }
            return commandStatus;
        }

        /// <summary>
        /// The steps are undone in reverse order: first remove what was added under the new ID,
        /// then re-add under the old ID. For example, if removal succeeded and the add threw, only
        /// the re-add with _oldSubscriptionID runs.
        /// </summary>
        public override CommandStatus Rollback()
        {
            CommandStatus commandStatus = CommandStatus.Succeeded;
            try
            {
                // Since the rollback method is only called if one of the commands has changed 
                // things, it is likly that one of the nexted if checks will return true. 
                // But this is not guaranteed, an exception could cause the subscription to be 
                // unchanged.
                if (_subscriptionAdded)
                {
                    _subscription.Accept(_removeSubscriptionVisitor);
                }
                if (_subscriptionRemoved)
                {
                    _subscription.Accept(new AddSubscriptionVisitor(_amtModel.AmtSystem, _oldSubscriptionID));
                }
                // Reported as success even when neither flag was set and nothing was undone.
                RollbackSubscriptionChangesSucceeded();
            }
            catch (Exception e)
            {
                RollbackSubscriptionChangesFailed(e);
                commandStatus = CommandStatus.Failed;
            }
            return commandStatus;
        }
        #region RalsaTorAlertSubscriptionVisitor Members

        /// <summary>
        /// A SOAP subscription has no address to record here, so this visit does nothing.
        /// </summary>
        public void VisitSoapSubscription(AmtAlertSoapSubscription soapAlertSubscription)
        {
        }

        public void VisitSnmpSubscription(AmtAlertSnmpSubscription snmpAlertSubscription)
        {
            _addressString = snmpAlertSubscription.Address;
        }

        public void VisitSubscription(AmtAlertSubscription alertSubscription)
        {
            _addressString = alertSubscription.Address.ToString();
        }

        #endregion
    }
}
