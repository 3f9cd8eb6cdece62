/*
 * Checks that an alert, read fresh from the platform, can have its subscription ID changed.
 * Execute re-reads the alert by the ID held in the memento. It then fails with a specific message
 * at the first problem it finds: too many subscriptions for the platform version, any SOAP
 * subscription, or any read-only filter. The fresh alert is written back into the memento only
 * when every check passes, and later commands read their subscriptions from it there. The command
 * changes nothing on the platform, so Rollback has nothing to undo.
 */
using System;
using System.Collections.Generic;
using RALSATOR.RemoteStack;
using RALSATOR.UI;

namespace RALSATOR.AmtSpecific.Command
{
    public class CheckAlertCommand : AmtCommandBase
    {
        /// <summary>
        /// A visitor that counts only SOAP subscriptions. SNMP and plain subscriptions fall into
        /// the empty visit methods.
        /// </summary>
        private class SoapSubscriptionsCounter : RalsaTorAlertSubscriptionVisitor
        {
            private int _soapSubscriptionsCount;

            public SoapSubscriptionsCounter(IEnumerable<AmtAlertSubscriptionBase> alert)
            {
                _soapSubscriptionsCount = 0;

                // The whole sequence is visited inside the constructor, so SoapSubscriptionsCount
                // is final as soon as the object exists.
                foreach (AmtAlertSubscriptionBase subscription in alert)
                {
                    subscription.Accept(this);
                }
            }

            public int SoapSubscriptionsCount
            {
                get { return _soapSubscriptionsCount; }
            }

            public void VisitSoapSubscription(AmtAlertSoapSubscription soapAlertSubscription)
            {
                _soapSubscriptionsCount++;
            }

            public void VisitSnmpSubscription(AmtAlertSnmpSubscription snmpAlertSubscription)
            {
            }

            public void VisitSubscription(AmtAlertSubscription alertSubscription)
            {
            }
        }

        public CheckAlertCommand(RalsaTorCommandStateListener commandStateListener, ICommandLogListener commandLogListener,
                                 byte newSubscriptionID, AmtModel amtModel)
            : base(commandStateListener, commandLogListener, newSubscriptionID, amtModel)
        {
            _commandDescription = WinFormsResourceProxy.Instance.GetResourceString(
                "RALSATOR_ChangeAlert_CheckAlertCommand_DescriptionProgress");
        }

        public override CommandStatus Execute(IMemento<AlertChangeState> memento)
        {
            _commandStateListener.CommandStarted(this);

            WinFormsResourceProxy resourceProxy = WinFormsResourceProxy.Instance;
            _logListener.AddLogMessage(resourceProxy.GetResourceString("RALSATOR_ChangeAlert_CheckAlertCommand_DescriptionLog"));

            CommandStatus status = CommandStatus.Succeeded;
            try
            {
                // We always have to get a new alert - the one we have might be obsolete (platform may have changed after our last reading)
                Alert alert = _amtModel.GetAlert(memento.State.Alert.AlertSubscriptionID, false);

                // Cancellation is checked after the remote read and before validation, so a
                // cancelled run leaves the memento's alert untouched.
                if (IsCanceled)
                {
                    return CommandStatus.Canceled;
                }

                // The checks run in a fixed order and the first failure wins. On failure the error
                // message is set and the memento keeps the old alert object.
                if (!CheckSubscriptionsCount(alert))
                {
                    _commandErrorMessage = resourceProxy.GetResourceString(
                        "RALSATOR_ChangeAlert_CheckAlertCommand_ErrorSubscriptionsCount");
                    return CommandStatus.Failed;
                }
                if (ContainsSoapSubscriptions(alert))
                {
                    _commandErrorMessage = resourceProxy.GetResourceString(
                        "RALSATOR_ChangeAlert_CheckAlertCommand_ErrorSoapSubscriptions");
                    return CommandStatus.Failed;
                }
                if (ContainsReadOnlyFilters(alert))
                {
                    _commandErrorMessage = resourceProxy.GetResourceString(
                        "RALSATOR_ChangeAlert_CheckAlertCommand_ErrorReadOnlyFilters");
                    return CommandStatus.Failed;
                }

                // The memento's alert is replaced only after all three checks pass.
                memento.State.Alert = alert;
            }
            catch (System.Exception e)
            {
                // Any exception in the try block is logged and turned into Failed with a generic
                // message, including a failure of GetAlert itself.
                CalteRixLogWriter.Instance.WriteLog(e);
                _commandErrorMessage = resourceProxy.GetResourceString(
                    "RALSATOR_ChangeAlert_CheckAlertCommand_ErrorFailedToObtainInfo");
                status = CommandStatus.Failed;
            }

            return status;
        }

        /// <summary>
        /// Returns at the first read-only filter. An alert with no filters yields false.
        /// </summary>
        private bool ContainsReadOnlyFilters(Alert alert)
        {
            foreach (AmtEventFilter filter in alert)
            {
                if (filter.IsReadOnly)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when at least one subscription is SOAP; the count only has to be above zero.
        /// </summary>
        private bool ContainsSoapSubscriptions(Alert alert)
        {
            SoapSubscriptionsCounter counterVisitor = new SoapSubscriptionsCounter(alert);
            return counterVisitor.SoapSubscriptionsCount > 0;
        }

        /// <summary>
        /// Only platform version 2.x with minor 5 or above imposes a limit, allowing at most 17
        /// subscriptions. For example, 2.5 with 17 gives true and 2.5 with 18 gives false. A null
        /// version, 2.4, or 3.0 all give true.
        /// </summary>
        private bool CheckSubscriptionsCount(Alert alert)
        {
            if (_amtModel.AmtSystem.PlatformVersion == null)
            {
                return true;
            }

            if (_amtModel.AmtSystem.PlatformVersion.Major == 2 && _amtModel.AmtSystem.PlatformVersion.Minor >= 5)
            {
                return (alert.Subscriptions.Count < 18);
            }
            if (_amtModel.AmtSystem.PlatformVersion.Major == 2 && _amtModel.AmtSystem.PlatformVersion.Minor < 5)
            {
                return true;
            }

            return true;
        }

        /// <summary>
        /// Execute makes no platform changes, so this reports NotAvailable instead of undoing
        /// anything.
        /// </summary>
        public override CommandStatus Rollback()
        {
            return CommandStatus.NotAvailable;
        }

        /// <summary>
        /// These hooks are empty. Cancellation takes effect only through the IsCanceled check in
        /// Execute.
        /// </summary>
        protected override void CancelInternal()
        {
        }

        protected override void SuspendInternal()
        {
        }

        protected override void ResumeInternal()
        {
        }
    }
}
