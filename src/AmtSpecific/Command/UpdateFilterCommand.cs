/*
 * Moves one event filter to the new subscription policy by removing it from the platform and
 * adding it back with the new policy ID. The flags _filterRemoved and _filterAdded record how far
 * Execute got, so Rollback undoes only the steps that took effect. Both methods write a single log
 * line from a resource template that takes the old ID, the filter text and a success or failure
 * word, then return Succeeded or Failed. Exceptions never escape either method: they are written
 * to the error log and reported as Failed.
 */
using System;
using RALSATOR.RemoteStack;
using RALSATOR.UI;

namespace RALSATOR.AmtSpecific.Command
{
    public class UpdateFilterCommand : AmtCommandBase
    {
        private AmtEventFilter _filter;
        /// <summary>
        /// Set only after the remote call returns, so a throwing call leaves the flag false.
        /// </summary>
        private bool _filterRemoved;
        private bool _filterAdded;
        private byte _oldSubscriptionID;

        public UpdateFilterCommand(RalsaTorCommandStateListener commandStateListener, ICommandLogListener commandLogListener, byte newSubscriptionID, AmtModel amtModel, AmtEventFilter filter)
            : base(commandStateListener, commandLogListener, newSubscriptionID, amtModel)
        {
            // A null filter is rejected at construction, because every later step dereferences it.
            if (filter == null)
            {
                throw new System.NullReferenceException("filter is null");
            }

            _filter = filter;
            _canRallback = true;
        }

        public override CommandStatus Execute(IMemento<AlertChangeState> memento)
        {
            string resourceTemplateString = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_UpdateFilterCommand_DescriptionLog");
            string logMessage;
            CommandStatus commandStatus = CommandStatus.Succeeded;

            try
            {
                // The old policy ID is captured before anything changes. Both the log messages and
                // Rollback need it.
                _oldSubscriptionID = _filter.Filter.AlertSubscriptionPolicyID;
                _amtModel.RemoveFilter(_filter.Handle, false);
                _filterRemoved = true;
                // The policy ID is changed on the shared filter object only after removal
                // succeeded; the filter takes the handle it has under the new policy.
                _filter.Filter.AlertSubscriptionPolicyID = _newSubscriptionID;
                _filter.SetNewHandle(_amtModel.AddFilter(_filter.Filter));
                _filterAdded = true;
                // The fourth template argument is left empty here, because no call status is
                // reported for filters.
                logMessage = ResourceFormatHelper.TryFormat(resourceTemplateString, _oldSubscriptionID,
                                                            _filter.GetFilterString(),
                                                            WinFormsResourceProxy.Instance.GetResourceString(
                                                                "RALSATOR_ChangeAlert_UpdateSuccess"), string.Empty);
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                logMessage = ResourceFormatHelper.TryFormat(resourceTemplateString, _oldSubscriptionID,
                                                            _filter.GetFilterString(),
                                                            WinFormsResourceProxy.Instance.GetResourceString(
                                                                "RALSATOR_ChangeAlert_UpdateFailed"), string.Empty);
                commandStatus = CommandStatus.Failed;
            }
            _logListener.AddLogMessage(logMessage);
            return commandStatus;
        }

        public override CommandStatus Rollback()
        {
            string resourceTemplateString = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_UpdateFilterCommand_RollbackDescriptionLog");
            string logMessage;
            CommandStatus commandStatus = CommandStatus.Succeeded;

            try
            {
                // Undo runs in reverse order: first drop the re-added filter by its new handle, or
                // the one kept for the new alert's next subscription, then restore the original
                // one with its old ID.
                if(_filterAdded)
                {
                    _amtModel.RemoveFilter(_filter.Handle, false);
                    _amtModel.AmtSystem.Events.RemovePendingFilter(_newSubscriptionID);
                }

                if (_filterRemoved)
                {
                    // The old ID is put back on the shared filter object before it is re-added, so
                    // the object and the platform agree again.
                    _filter.Filter.AlertSubscriptionPolicyID = _oldSubscriptionID;
                    _amtModel.AddFilter(_filter.Filter);

                }
                logMessage = ResourceFormatHelper.TryFormat(resourceTemplateString, _oldSubscriptionID,
                                                            _filter.GetFilterString(),
                                                            WinFormsResourceProxy.Instance.GetResourceString(
                                                                "RALSATOR_ChangeAlert_UpdateSuccess"), string.Empty);
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                logMessage = ResourceFormatHelper.TryFormat(resourceTemplateString, _oldSubscriptionID,
                                                            _filter.GetFilterString(),
                                                            WinFormsResourceProxy.Instance.GetResourceString(
                                                                "RALSATOR_ChangeAlert_UpdateFailed"), string.Empty);
                commandStatus = CommandStatus.Failed;
            }
            _logListener.AddLogMessage(logMessage);
            return commandStatus;
        }

        /// <summary>
        /// These hooks are empty. A single filter update has no cancellation points.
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
