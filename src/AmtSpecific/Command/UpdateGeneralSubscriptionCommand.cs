/*
 * Writes the log lines for moving one general subscription. It fills the success and failure hooks
 * that UpdateSubscriptionCommandBase calls around its remove, add and rollback steps. Each message
 * comes from a resource template that receives the subscription's address, a subscription ID and a
 * success or failure word. Failure messages add the platform call status when the exception
 * carries one. Messages about adding use the new ID, while messages about removal and rollback use
 * the old ID, which the base captures when Execute starts.
 */
using RALSATOR.RemoteStack;
using RALSATOR.UI;

namespace RALSATOR.AmtSpecific.Command
{    public class UpdateGeneralSubscriptionCommand : UpdateSubscriptionCommandBase
    {
        public UpdateGeneralSubscriptionCommand(RalsaTorCommandStateListener commandStateListener, ICommandLogListener logListener, byte newSubscriptionID, AmtModel amtModel, AmtAlertSubscriptionBase subscription)
            : base(commandStateListener, logListener, newSubscriptionID, amtModel, subscription)
        {
            // Always marked as able to roll back, so the composite parent keeps it even when it
            // fails.
            _canRallback = true;
        }

        /// <summary>
        /// _addressString was filled by the base constructor visiting the subscription.
        /// </summary>
        protected override void AddSubscriptionSucceeded()
        {
            string logMessage = ResourceFormatHelper.TryFormat(
                WinFormsResourceProxy.Instance.GetResourceString(
                "RALSATOR_ChangeAlert_UpdateGeneralSubscriptionCommand_AddSucceeded"), _addressString, _newSubscriptionID,
                WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_UpdateSuccess"));
            _logListener.AddLogMessage(logMessage);
        }

        /// <summary>
        /// The old ID is taken from the memento at the start of the base's Execute, before removal
        /// begins.
        /// </summary>
        protected override void RemoveSubscriptionSucceeded()
        {
            string logMessage = ResourceFormatHelper.TryFormat(
                WinFormsResourceProxy.Instance.GetResourceString(
                "RALSATOR_ChangeAlert_UpdateGeneralSubscriptionCommand_RemoveSucceeded"), _addressString, _oldSubscriptionID,
                WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_UpdateSuccess"));
            _logListener.AddLogMessage(logMessage);
        }

        /// <summary>
        /// Only an AmtSystemException provides a CallStatus. Any other exception leaves the fourth
        /// template argument as an empty string.
        /// </summary>
        protected override void AddSubscriptionFailed(System.Exception exception)
        {
            string callStatus = string.Empty;
            if (exception is AmtSystemException)
            {
                callStatus = ((AmtSystemException)exception).CallStatus.ToString();
            }
            string logMessage = ResourceFormatHelper.TryFormat(
                WinFormsResourceProxy.Instance.GetResourceString(
                "RALSATOR_ChangeAlert_UpdateGeneralSubscriptionCommand_AddFailed"), _addressString, _newSubscriptionID,
                WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_UpdateFailed"), callStatus);
            _logListener.AddLogMessage(logMessage);
        }

        /// <summary>
        /// Called when removal throws. The base then skips the add step and returns Failed.
        /// </summary>
        protected override void RemoveSubscriptionFailed(System.Exception exception)
        {
            string callStatus = string.Empty;
            if(exception is AmtSystemException)
            {
                callStatus = ((AmtSystemException)exception).CallStatus.ToString();
            }
            string logMessage = ResourceFormatHelper.TryFormat(
                WinFormsResourceProxy.Instance.GetResourceString(
                "RALSATOR_ChangeAlert_UpdateGeneralSubscriptionCommand_RemoveFailed"), _addressString, _oldSubscriptionID,
                WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_UpdateFailed"), callStatus);
            _logListener.AddLogMessage(logMessage);
        }

        /// <summary>
        /// The old ID is reported here because rollback aims to restore the subscription under that
        /// ID.
        /// </summary>
        protected override void RollbackSubscriptionChangesFailed(System.Exception exception)
        {
            string callStatus = string.Empty;
            if (exception is AmtSystemException)
            {
                callStatus = ((AmtSystemException)exception).CallStatus.ToString();
            }
            string logMessage = ResourceFormatHelper.TryFormat(
                WinFormsResourceProxy.Instance.GetResourceString(
                "RALSATOR_ChangeAlert_UpdateGeneralSubscriptionCommand_RollbackFailed"), _addressString, _oldSubscriptionID,
                WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_UpdateFailed"), callStatus);
            _logListener.AddLogMessage(logMessage);
        }

        /// <summary>
        /// Called even when rollback had nothing to undo, since the base invokes it regardless of
        /// its flags.
        /// </summary>
        protected override void RollbackSubscriptionChangesSucceeded()
        {
            string logMessage = ResourceFormatHelper.TryFormat(
                WinFormsResourceProxy.Instance.GetResourceString(
                "RALSATOR_ChangeAlert_UpdateGeneralSubscriptionCommand_RollbackSucceeded"), _addressString, _oldSubscriptionID,
                WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_UpdateSuccess"));
            _logListener.AddLogMessage(logMessage);
        }
    }
}
