using RALSATOR.RemoteStack;
using RALSATOR.UI;

namespace RALSATOR.AmtSpecific.Command
{
    /// <summary>
    /// Moves every filter of the alert to the new policy, one child command each. Completed
    /// children are stacked so the base rollback can undo them newest first.
    /// </summary>
    public class ProcessFiltersCommand : AmtCompositeCommandBase
    {
        public ProcessFiltersCommand(RalsaTorCommandStateListener commandStateListener, ICommandLogListener logListener, byte newSubscriptionID, AmtModel amtModel)
            : base(commandStateListener, logListener, newSubscriptionID, amtModel)
        {
            _commandDescription = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessFiltersCommand_DescriptionProgress");
            _rollbalckDescription = WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessFiltersCommand_RollbackProgress");
            _canRallback = true;
        }

        public override CommandStatus Execute(IMemento<AlertChangeState> memento)
        {
            _commandStateListener.CommandStarted(this);
            _logListener.AddLogMessage(WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessFiltersCommand_DescriptionLog"));

            foreach (AmtEventFilter filter in memento.State.Alert)
            {
                // Always check this in new iterations of loops.
                if (IsCanceled)
                {
                    return CommandStatus.Canceled;
                }

                UpdateFilterCommand command = new UpdateFilterCommand(_commandStateListener, _logListener, _newSubscriptionID, _amtModel, filter);
                CurrentCommand = command;
                CommandStatus commandStatus = command.Execute(memento);
                // A child is pushed even when it failed, because it may already have removed its
                // filter and must put it back.
                if (command.CanRallback)
                {
                    _completedCommands.Push(command);
                }
                if (commandStatus != CommandStatus.Succeeded)
                {
                    return commandStatus;
                }
            }

            // With no filters nothing was changed, and rollback is turned off.
            _canRallback = (_completedCommands.Count > 0);

            return CommandStatus.Succeeded;
        }

        public override CommandStatus Rollback()
        {
            _commandStateListener.RollbackStarted(this);
            _logListener.AddLogMessage(WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_ChangeAlert_ProcessFiltersCommand_RollbackLog"));
            return base.Rollback();
        }
    }
}
