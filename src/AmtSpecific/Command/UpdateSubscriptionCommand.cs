/*
 * Turns each outcome of moving one subscription into a log line. Every hook override passes Log a
 * step name, the subscription ID that step concerns and any exception, and Log builds the line
 * from a resource string and hands it to the log listener. Add steps report the new ID, while
 * remove and rollback steps report the old one.
 */
using System;
using RALSATOR.RemoteStack;
using RALSATOR.UI;

namespace RALSATOR.AmtSpecific.Command
{
    /// <summary>
    /// Moves one old API subscription; this class only supplies the log lines, and the base class
    /// does the remove and add.
    /// </summary>
    public class UpdateSubscriptionCommand : UpdateSubscriptionCommandBase
    {
        public UpdateSubscriptionCommand(RalsaTorCommandStateListener commandStateListener, ICommandLogListener logListener, byte newSubscriptionID, AmtModel amtModel, AmtAlertSubscriptionBase subscription)
            : base(commandStateListener, logListener, newSubscriptionID, amtModel, subscription)
        {
            // The command is marked as able to roll back, so a parent that stacks its children by
            // CanRallback, as ProcessFiltersCommand does, keeps it for undoing.
            _canRallback = true;
        }

        protected override void AddSubscriptionSucceeded()
        {
            // The step name completes the resource key, here
            // RALSATOR_ChangeAlert_UpdateSubscriptionCommand_AddSucceeded, and the null exception
            // selects the success wording.
            Log("AddSucceeded", _newSubscriptionID, null);
        }

        protected override void RemoveSubscriptionSucceeded()
        {
            Log("RemoveSucceeded", _oldSubscriptionID, null);
        }

        protected override void AddSubscriptionFailed(Exception exception)
        {
            Log("AddFailed", _newSubscriptionID, exception);
        }

        protected override void RemoveSubscriptionFailed(Exception exception)
        {
            Log("RemoveFailed", _oldSubscriptionID, exception);
        }

        protected override void RollbackSubscriptionChangesFailed(Exception exception)
        {
            Log("RollbackFailed", _oldSubscriptionID, exception);
        }

        protected override void RollbackSubscriptionChangesSucceeded()
        {
            Log("RollbackSucceeded", _oldSubscriptionID, null);
        }

        /// <summary>
        /// Logs the address, the alert, the result and, for an AmtSystemException, its call status.
        /// </summary>
        private void Log(string step, byte subscriptionID, Exception exception)
        {
            // The as cast gives null for any other exception type, and for no exception at all.
            AmtSystemException amtSystemException = exception as AmtSystemException;
            // The format gets four arguments in order: the address, the subscription ID, the
            // success or failure word chosen by whether an exception came, and the call status
            // text. That text is empty unless the exception is an AmtSystemException.
            string logMessage = ResourceFormatHelper.TryFormat(
                WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_UpdateSubscriptionCommand_" + step),
                _addressString, subscriptionID,
                WinFormsResourceProxy.Instance.GetResourceString(exception == null ? "RALSATOR_ChangeAlert_UpdateSuccess" : "RALSATOR_ChangeAlert_UpdateFailed"),
                amtSystemException == null ? string.Empty : amtSystemException.CallStatus.ToString());
            _logListener.AddLogMessage(logMessage);
        }
    }
}
